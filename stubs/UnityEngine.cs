// Stand-in for the Unity engine, not the engine: what src/ calls, and the host's frame step.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Unlike Unity, which also clones from a component and names the copy with a "(Clone)"
		/// suffix, this stub casts the argument to GameObject and keeps the name unchanged. It also
		/// copies each component shallowly with MemberwiseClone.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject from = (GameObject)original, o = new(from.name);
			o.tag = from.tag;
			o.transform.position = from.transform.position;
			foreach(Component c in from.components){
				o.components.Add(c.CopyTo(o));
			}
			Application.objects.Add(o);
			return o;
		}
		
		public static void Destroy(Object obj, float t = 0) {
			((GameObject)obj).destroyTime = Time.time + t;
		}
	}
	
	public class GameObject : Object {
		public string name, tag;
		public Transform transform = new();
		internal List<Component> components = new();
		internal bool started;
		internal float destroyTime = float.MaxValue;
		
		public GameObject(string name) {
			this.name = name;
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T c = new();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		
		internal void Send(string method, params object[] args) {
			foreach(Component c in components){
				c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
			}
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		
		internal Component CopyTo(GameObject o) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}
	}
	
	public class MonoBehaviour : Component {}
	public class Collider2D : Component { public float radius; }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Sprite : Object {}
	public class Transform { public Vector3 position; }
	
	/// <summary>
	/// This Vector3 has only x and y, unlike Unity's, which also has z.
	/// </summary>
	public struct Vector3 {
		public static readonly Vector3 left = new(-1, 0), right = new(1, 0);
		public float x, y;
		
		public Vector3(float x, float y) { this.x = x; this.y = y; }
		
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
		public static Vector3 operator *(float d, Vector3 a) => new(d*a.x, d*a.y);
		public static Vector3 operator *(Vector3 a, float d) => d*a;
	}
	
	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}
	
	public static class Random {
		public static float Range(float min, float max) => min + System.Random.Shared.NextSingle()*(max - min);
	}
	
	public static class Time {
		public static float time, deltaTime;
	}
	
	public enum KeyCode { R }
	
	// The host sets these each frame.
	public static class Input {
		public static HashSet<string> buttonsHeld = new();
		public static HashSet<KeyCode> keysDown = new();
		public static bool GetButton(string buttonName) => buttonsHeld.Contains(buttonName);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}
	
	public static class Application {
		public static int loadedLevel;
		// Set by the host; a level's builder adds its objects to objects.
		public static Dictionary<int, Action> levels = new();
		public static List<GameObject> objects = new();
		private static int levelToLoad = -1;
		
		public static void LoadLevel(int index) {
			levelToLoad = index;
		}
		
		// One frame: Start, OnTriggerEnter2D each frame that circles overlap, Update, Destroy.
		public static void Step(float deltaTime) {
			if(levelToLoad >= 0){
				objects.Clear();
				loadedLevel = levelToLoad;
				levelToLoad = -1;
				levels[loadedLevel]();
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			GameObject[] all = objects.ToArray();
			foreach(GameObject o in all){
				if(!o.started){
					o.started = true;
					o.Send("Start");
				}
			}
			for(int i = 0; i < all.Length; i++){
				for(int j = i + 1; j < all.Length; j++){
					Collider2D a = all[i].GetComponent<Collider2D>(), b = all[j].GetComponent<Collider2D>();
					if(a == null || b == null) continue;
					float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
					// Overlapping pairs get OnTriggerEnter2D on every frame here, while Unity
					// sends it only on the frame that contact begins.
					if(dx*dx + dy*dy < (a.radius + b.radius)*(a.radius + b.radius)){
						all[i].Send("OnTriggerEnter2D", b);
						all[j].Send("OnTriggerEnter2D", a);
					}
				}
			}
			foreach(GameObject o in all){
				o.Send("Update");
			}
			objects.RemoveAll(o => o.destroyTime <= Time.time);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
