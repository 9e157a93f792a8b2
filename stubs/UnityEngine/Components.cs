// Stand-in for Unity's built-in components and assets. They hold their values and record what is asked of
// them; there is no rendering, no audio device, no animation clips and no physics simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }
	public class PhysicMaterial : Object { public Vector3 frictionDirection2; }

	public class Material : Object
	{
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture> ();
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetTexture (string n, Texture t) { textures [n] = t; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
		/// <summary>
		/// Same object as material; Unity's material gives this renderer its own copy, unlike
		/// sharedMaterial.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time; }
	public class LineRenderer : Renderer { }

	public class Collider : Component { public bool enabled = true, isTrigger; public PhysicMaterial material; }
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class CircleCollider2D : Collider { public float radius = 0.5f; }

	public class Collision { public Collider collider; public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } } }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool freezeRotation, isKinematic, useGravity = true;
		public float mass = 1f, drag, angularDrag;

		public void AddForce (Vector3 f) { AddForce (f, ForceMode.Force); }

		public void AddForce (Vector3 f, ForceMode m)
		{
			// Velocity changes at once using Time.deltaTime; Unity applies forces at the next
			// physics step.
			if (m == ForceMode.Impulse) velocity += f / mass;
			else if (m == ForceMode.VelocityChange) velocity += f;
			else velocity += f / (m == ForceMode.Force ? mass : 1f) * Time.deltaTime;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0f, -9.81f, 0f);
		public static RaycastHit[] RaycastAll (Ray ray, float maxDistance) { return new RaycastHit[0]; }
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float maxDistance) { return new RaycastHit[0]; }
		/// <summary>
		/// Never hits, unlike Unity, which tests the scene's colliders; hit keeps its default
		/// values.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { hit = new RaycastHit (); return false; }
		public static bool Raycast (Ray ray, out RaycastHit hit) { hit = new RaycastHit (); return false; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;
		public bool IsName (string n) { return state == n; }
	}

	// Records parameters and triggers; a state ends at once, the current state is the last one played.
	public class Animator : Behaviour
	{
		public string state = "";
		public readonly List<string> triggers = new List<string> ();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		public Vector3 deltaPosition;
		public bool applyRootMotion;

		/// <summary>
		/// normalizedTime is always 1, so every state reads as finished; in Unity it grows during
		/// playback.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return new AnimatorStateInfo { state = state, normalizedTime = 1f }; }
		public void SetTrigger (string n) { triggers.Add (n); ClipEvents (n); }
		public void ResetTrigger (string n) { triggers.Remove (n); }
		public void SetBool (string n, bool v) { parameters [n] = v; }
		public bool GetBool (string n) { return parameters.TryGetValue (n, out object v) && (bool)v; }
		public void SetInteger (string n, int v) { parameters [n] = v; }
		public int GetInteger (string n) { return parameters.TryGetValue (n, out object v) ? (int)v : 0; }
		public void SetFloat (string n, float v) { parameters [n] = v; }
		public float GetFloat (string n) { return parameters.TryGetValue (n, out object v) ? (float)v : 0f; }
		public void Play (string s) { state = s; ClipEvents (s); }
		// The animation events of the clip a trigger or state starts, as its clip asset holds them (scenes.json:
		// "clipEvents": ["trigger=method,method"]): the clip ends at once, so they reach the object's scripts
		// one after the other, a tenth of a second of game time apart.
		public string[] clipEvents;
		void ClipEvents (string clip)
		{
			if (clipEvents == null) return;
			foreach (string e in clipEvents) {
				string[] kv = e.Split ('=');
				if (kv [0] != clip) continue;
				string[] methods = kv [1].Split (',');
				for (int i = 0; i < methods.Length; i++)
					foreach (MonoBehaviour m in GetComponents<MonoBehaviour> ()) Engine.Invoke (m, methods [i], (i + 1) * 0.1f, -1);
			}
		}
	}

	public class Animation : Behaviour
	{
		public string clip = "";
		/// <summary>
		/// Always false, even after Play, unlike Unity.
		/// </summary>
		public bool isPlaying { get { return false; } }
		public bool Play (string animation) { clip = animation; return true; }
		public bool Play () { return true; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip c) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Canvas : Behaviour { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// Found by the name Main Camera; Unity takes the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.Find ("Main Camera").GetComponent<Camera> (); } }

		/// <summary>
		/// The point is ignored here, and WorldToScreenPoint always gives the screen's centre;
		/// Unity projects through the camera.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 p) { return new Ray (transform.position, transform.forward); }
		public Vector3 WorldToScreenPoint (Vector3 p) { return new Vector3 (Screen.width / 2f, Screen.height / 2f, Vector3.Distance (p, transform.position)); }
	}

	// Walks straight to its destination at its speed each frame that it is asked where it is.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8f, stoppingDistance, angularSpeed = 120f;
		public Vector3 velocity;
		Vector3 target;
		bool stopped = true;

		public Vector3 destination { get { return target; } set { SetDestination (value); } }
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return stopped ? 0f : Vector3.Distance (transform.position, target); } }
		public Vector3 desiredVelocity { get { return stopped ? Vector3.zero : (target - transform.position).normalized * speed; } }
		public bool SetDestination (Vector3 t) { target = t; stopped = false; return true; }
		public void Stop () { stopped = true; velocity = Vector3.zero; }
		public void Resume () { stopped = false; }
	}
}
