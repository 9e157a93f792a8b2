// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour): a plain
// object tree that the stand-in's Engine runs; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed, bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object ob ? this == ob : base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static T Instantiate<T> (T original) where T : Object { return Engine.Instantiate (original); }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Engine.Instantiate (original);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
			return copy;
		}

		public static void Destroy (Object obj) { Engine.Destroy (obj); }
		/// <summary>
		/// The delay t is ignored in this stub, so the call is the same as Destroy(obj), unlike
		/// Unity, which destroys obj after t seconds.
		/// </summary>
		public static void Destroy (Object obj, float t) { Engine.Destroy (obj); }
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object { return Engine.ActiveComponents (typeof (T)).OfType<T> ().FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Engine.ActiveComponents (typeof (T)).OfType<T> ().ToArray (); }
		public static Object FindObjectOfType (Type type) { return Engine.ActiveComponents (type).FirstOrDefault (); }
		public static Object[] FindObjectsOfType (Type type) { return Engine.ActiveComponents (type).ToArray (); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true, keep, asset;
		readonly Transform ownTransform;
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			// Every object here gets a RectTransform as its built-in transform, unlike Unity,
			// where only UI objects carry one and the rest get a plain Transform.
			ownTransform = (Transform)Engine.Construct (typeof (RectTransform), this);
			components.Add (ownTransform);
			if (inScene) Engine.roots.Add (this); else asset = true;
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy) && !destroyed; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			if (value == activeSelfValue) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy) Engine.ActivationChanged (this, !before);
		}

		public static GameObject Find (string name) { return Engine.Find (name); }

		public Component AddComponent (Type type) { return Engine.AddComponent (this, type); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType (c)) return c;
			// When no component matches, this stub adds a new one if Engine.IsUnityType accepts
			// the type and it is not abstract, and returns that. Unity's GetComponent returns null
			// instead. GetComponent<T> and the rigidbody, renderer and collider shortcuts all go
			// through here, so they add components too.
			return Engine.IsUnityType (type) && !type.IsAbstract ? AddComponent (type) : null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return transform.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return transform.GetComponentsInChildren<T> (includeInactive); }

		public void SendMessage (string methodName) { SendMessage (methodName, null); }
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ()) if (c is MonoBehaviour) Engine.Message (c, methodName, value == null ? null : new[] { value });
		}

		public bool CompareTag (string t) { return tag == t; }
	}

	public class Component : Object
	{
		readonly GameObject owner;

		public Component () { owner = Engine.constructing; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public T[] GetComponents<T> () { return owner.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return owner.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return owner.GetComponentsInChildren<T> (includeInactive); }
		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
		public bool CompareTag (string t) { return owner.tag == t; }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled {
			get { return enabledValue; }
			set {
				if (value == enabledValue) return;
				enabledValue = value;
				if (gameObject.activeInHierarchy && this is MonoBehaviour) Engine.Message (this, value ? "OnEnable" : "OnDisable", null);
			}
		}

		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal readonly MonoBehaviour owner;
		internal object waitingFor;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push (routine); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Message (this, methodName, null));
		}

		public Coroutine StartCoroutine (string methodName, object value)
		{
			return StartCoroutine ((IEnumerator)Engine.Message (this, methodName, new[] { value }));
		}

		/// <summary>
		/// StopCoroutine(Coroutine) and StopCoroutine(IEnumerator) only remove this behaviour's
		/// coroutines that match, as in Unity.
		/// </summary>
		public void StopCoroutine (Coroutine routine) { Engine.StopCoroutines (this, c => c == routine); }
		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines (this, c => c.stack.Contains (routine)); }
		public void StopCoroutine (string methodName) { Engine.StopCoroutines (this, c => c.stack.Last ().GetType ().Name.Contains ("<" + methodName + ">")); }
		public void StopAllCoroutines () { Engine.StopCoroutines (this, c => true); }

		public void Invoke (string methodName, float time) { Engine.Invoke (this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Invoke (this, methodName, time, repeatRate); }
		public void CancelInvoke () { Engine.invokes.RemoveAll (i => i.target == this); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.target == this && i.method == methodName); }
		/// <summary>
		/// Pending calls are kept in Engine.invokes, so IsInvoking becomes false once CancelInvoke
		/// has removed the entry.
		/// </summary>
		public bool IsInvoking (string methodName) { return Engine.invokes.Any (i => i.target == this && i.method == methodName); }

		public static void print (object message) { Debug.Log (message); }
	}
}
