// Stand-in for Unity's Transform/RectTransform: the object tree. Lookups make missing children, as a
// scene that holds every object the scripts look for would answer; positions are plain offsets (no rendering).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentValue;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentValue; } set { SetParent (value); } }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position {
			// World position here is only the sum of ancestor offsets, ignoring parent rotation
			// and scale, unlike Unity's transform hierarchy.
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		/// <summary>
		/// Local and world rotation are one field in this stub; Unity composes a child's world
		/// rotation with its parents'.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void SetParent (Transform p) { SetParent (p, true); }

		/// <summary>
		/// worldPositionStays is ignored in this stub: localPosition is kept, so the world position
		/// moves, whereas Unity with true adjusts the local values to hold it.
		/// </summary>
		public void SetParent (Transform p, bool worldPositionStays)
		{
			if (p == parentValue) return;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentValue != null) parentValue.children.Remove (this); else Engine.roots.Remove (gameObject);
			parentValue = p;
			if (p != null) p.children.Add (this); else if (!gameObject.asset) Engine.roots.Add (gameObject);
			if (wasActive != gameObject.activeInHierarchy) Engine.ActivationChanged (gameObject, !wasActive);
		}

		// Finds the child by name or path; makes the missing ones on the way.
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				Transform next = t.children.FirstOrDefault (c => c.name == part);
				if (next == null) {
					next = new GameObject (part, !gameObject.asset).transform;
					next.SetParent (t);
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild (string path) { return Find (path); }

		/// <summary>
		/// Unity throws for an index out of range; this stub makes placeholder children up to that
		/// index instead.
		/// </summary>
		public Transform GetChild (int index)
		{
			while (children.Count <= index) new GameObject ("Child" + children.Count, !gameObject.asset).transform.SetParent (this);
			return children [index];
		}

		public int GetSiblingIndex () { return parentValue == null ? 0 : parentValue.children.IndexOf (this); }
		public void SetAsLastSibling () { if (parentValue != null) { parentValue.children.Remove (this); parentValue.children.Add (this); } }
		public void SetAsFirstSibling () { if (parentValue != null) { parentValue.children.Remove (this); parentValue.children.Insert (0, this); } }
		public bool IsChildOf (Transform p) { return this == p || (parentValue != null && parentValue.IsChildOf (p)); }

		public new T GetComponentInChildren<T> ()
		{
			foreach (Transform t in Walk (false)) foreach (Component c in t.gameObject.components) if (c is T found) return found;
			return gameObject.GetComponent<T> ();
		}

		public new T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }

		public new T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return Walk (includeInactive).SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
		}

		// This transform and its descendants, depth first (active ones only unless asked).
		internal IEnumerable<Transform> Walk (bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeSelf) yield break;
			yield return this;
			foreach (Transform c in children.ToArray ()) foreach (Transform t in c.Walk (includeInactive)) yield return t;
		}

		public string path { get { return parentValue == null ? name : parentValue.path + "/" + name; } }

		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0f) rotation = Quaternion.LookRotation (d);
		}

		public void Rotate (Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Translate (Vector3 translation) { position += translation; }
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * p; }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition, sizeDelta, pivot, anchorMin, anchorMax, offsetMin, offsetMax;
		public Rect rect { get { return new Rect (0, 0, sizeDelta.x, sizeDelta.y); } }
	}
}
