// Stand-in for the Unity engine: the members that the project's files call, with the engine
// behaviour that GameLogicScript relies on (scene objects, lifecycle calls, coroutines and scaled
// time). Engine is the host's side: its loader builds a scene, RunFrame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			// Where Unity's Transform.parent setter keeps the world position, this stub's parent
			// is a plain field: setting it keeps localPosition instead.
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>Calls the named method, private ones too, on this object's MonoBehaviours.</summary>
		public void SendMessage (string methodName, object value = null) {
			// A name with no matching method is skipped silently here, unlike Unity, whose default
			// SendMessage logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Engine.Invoke (behaviour, methodName, value);
			}
		}

		internal List<MonoBehaviour> Behaviours () {
			return components.FindAll (c => c is MonoBehaviour).ConvertAll (c => (MonoBehaviour)c);
		}

		public static GameObject Find (string name) {
			// Only a plain name is matched, while Unity's Find also takes a path with slashes.
			return Engine.scene.Find (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			// The parent's rotation and scale are ignored here; Unity applies both when it turns a
			// local position into a world one.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the coroutine up to its first yield now; the frames resume the rest.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine };
			Engine.coroutines.Add (coroutine);
			Engine.Resume (coroutine);
			return coroutine;
		}

		/// <summary>Stops the coroutine that was started through this handle: its Coroutine or its enumerator.</summary>
		public void StopCoroutine (object routine) {
			// Any coroutine matching the handle is removed, whichever behaviour started it. Unity
			// stops only that behaviour's coroutines, and also stops them when the GameObject is
			// deactivated, which this stub never does.
			Engine.coroutines.RemoveAll (c => c == routine || c.routine == routine);
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal int frame;
		internal double resumeAt;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
		internal static double now, levelStart;
		internal static int frameCount;

		public static float timeSinceLevelLoad {
			get { return (float)(now - levelStart); }
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogException (Exception exception) {
			Console.WriteLine (exception.GetType ().Name + ": " + exception.Message);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			// Values live in memory for the process only; Unity's PlayerPrefs persist across runs.
			ints [key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel { get; private set; }

		/// <summary>Ends the loaded scene, with its coroutines and tweens, then has the host's loader build the new one.</summary>
		public static void LoadLevel (int index) {
			Engine.scene.Clear ();
			Engine.coroutines.Clear ();
			loadedLevel = index;
			Time.levelStart = Time.now;
			Engine.loader (index);
			Engine.Call ("Awake");
			Engine.Call ("Start");
		}
	}

	/// <summary>The host's side of the engine: the loaded scene, the scene loader and the frame.</summary>
	public static class Engine {
		public static Action<int> loader;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();

		/// <summary>Update on the enabled behaviours of active objects, then coroutines resume, then tweens advance.</summary>
		public static void RunFrame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			Call ("Update");
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutines.Contains (coroutine) && coroutine.frame < Time.frameCount && coroutine.resumeAt <= Time.now) {
					Resume (coroutine);
				}
			}
			Call ("LateUpdate");
		}

		internal static void Call (string methodName) {
			foreach (GameObject o in scene.ToArray ()) {
				foreach (MonoBehaviour behaviour in o.Behaviours ()) {
					if (behaviour.enabled && o.activeInHierarchy && scene.Contains (o)) {
						Invoke (behaviour, methodName, null);
					}
				}
			}
		}

		internal static void Invoke (MonoBehaviour behaviour, string methodName, object value) {
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		internal static void Resume (Coroutine coroutine) {
			bool running = false;
			try {
				running = coroutine.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
			}
			if (!running) {
				coroutines.Remove (coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = Time.frameCount;
			coroutine.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
		}
	}
}
