// Stand-in for the part of Unity that the scripts call: a scene, a frame loop, input and player prefs in memory; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool(Object o){ return (object)o != null; }
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name){ return scene.Find(g => g.active && g.name == name); }
		/// <summary>
		/// An unused tag gives null here, while Unity throws for a tag that is not defined in its
		/// tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag){ return scene.Find(g => g.active && g.tag == tag); }
		public void SetActive(bool value){ active = value; }
		public bool activeInHierarchy { get { return active; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		/// <summary>
		/// No Awake or OnEnable runs here, whereas Unity calls Awake as the component is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		/// <summary>
		/// Unlike Unity, a message that no component handles passes without an error.
		/// </summary>
		public void SendMessage(string methodName, object value){
			foreach(Component component in components.ToArray())
				Engine.call(component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		/// <summary>
		/// forward is a plain field that only LookAt sets, where Unity derives it from the
		/// rotation.
		/// </summary>
		public Vector3 position, forward;

		public void LookAt(Transform target){
			Vector3 t = target.position;
			float d = Vector3.Distance(position, t);
			forward = new Vector3((t.x - position.x) / d, (t.y - position.y) / d, (t.z - position.z) / d);
		}
	}

	/// <summary>
	/// Setting enabled calls no OnEnable or OnDisable, unlike Unity.
	/// </summary>
	public class Behaviour : Component { public bool enabled = true; }
	public class Camera : Behaviour { public float nearClipPlane = 0.3f; }
	public class GUIText : Behaviour { public string text = ""; }

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public Rect GetScreenRect(){
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine){ Engine.step(this, routine); }
		public static void print(object message){ Debug.Log(message); }
	}

	// The host's side of the engine: Frame runs one frame of the game loop.
	public static class Engine {
		internal static List<(MonoBehaviour owner, IEnumerator routine, int frame, float at)> routines = new();

		public static void Frame(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach(MonoBehaviour b in running())
				if(!b.started){ b.started = true; call(b, "Start", null); }
			foreach(MonoBehaviour b in running())
				if(b.started) call(b, "Update", null);
			foreach(var r in routines.ToArray())
				if(r.frame < Time.frameCount && Time.time >= r.at){ routines.Remove(r); step(r.owner, r.routine); }
			Input.clear();
		}

		static List<MonoBehaviour> running(){
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		internal static void step(MonoBehaviour owner, IEnumerator routine){
			if(routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, Time.frameCount, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		internal static void call(object target, string method, object value){
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null) m.Invoke(target, value == null ? null : new[] { value });
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public class Collision { public GameObject gameObject; }

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v){ return new Vector2 { x = v.x, y = v.y }; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static float Distance(Vector3 a, Vector3 b){
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p){ return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Screen { public static int width, height; }

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	public enum KeyCode { None, Space }

	public static class Input {
		public static Vector3 mousePosition;
		static bool clicked;
		static KeyCode key;

		public static void Click(float x, float y){ mousePosition = new Vector3(x, y, 0); clicked = true; }
		public static void Press(KeyCode pressed){ key = pressed; }
		public static bool GetMouseButtonDown(int button){ return clicked && button == 0; }
		public static bool GetKeyDown(KeyCode pressed){ return key == pressed; }
		internal static void clear(){ clicked = false; key = KeyCode.None; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key){ return prefs.GetValueOrDefault(key) as string ?? ""; }
		public static int GetInt(string key){ return prefs.GetValueOrDefault(key) as int? ?? 0; }
		public static void SetString(string key, string value){ prefs[key] = value; }
		public static void SetInt(string key, int value){ prefs[key] = value; }
	}

	public static class Application {
		public static string loadedLevelName;

		/// <summary>
		/// The scene empties at once and nothing of the named level is built, whereas Unity loads
		/// that level's objects.
		/// </summary>
		public static void LoadLevel(string name){
			GameObject.scene.Clear();
			Engine.routines.Clear();
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}
}
