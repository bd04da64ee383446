// Stand-in for the Unity engine: not the engine, only the members the game's scripts call,
// written from those calls, so the scripts run frame by frame in a console host. Scenes are
// built in code by builders that the host registers (Host.RegisterScene); art is blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			if (original is Component c) return Host.Clone(c.gameObject).GetComponent(c.GetType());
			return Host.Clone((GameObject)original);
		}

		// Takes effect at the end of the frame; until then the object still compares non-null.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool kept;
		internal bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			Host.all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!activeFlag || destroyed) return false;
				return transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			Host.ActivityChanged(this, was);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class { return transform.GetComponentInChildren<T>(); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			Host.FillSerializedDefaults(c);
			components.Add(c);
			if (activeInHierarchy && !Host.building) Host.Wake(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			Host.Send(this, methodName, value == null ? new object[0] : new[] { value }, true);
		}

		// Active objects only; "a/b/c" is a path of names whose first name may stand anywhere.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in Host.Active())
			{
				if (go.name != parts[0]) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = t.children.FirstOrDefault(ch => ch.name == parts[i] && ch.gameObject.activeInHierarchy);
				if (t != null) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.Tree(owner))
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				// Turning a script off calls no OnDisable here, where Unity calls OnDisable on a
				// script that is turned off while its object is active.
				if (value && this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Host.Call(m, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Host.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		// Stops only the coroutines started by that name, as the engine does.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.coroutines) if (c.owner == this && c.name == methodName) c.done = true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int resumeFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			// A world position here is only the sum of the local positions up the chain. Parent
			// scale and rotation, which Unity applies, play no part, and this Transform has no
			// rotation at all.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as the engine's setter does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				Host.ActivityChanged(gameObject, was);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Children, active or not; "a/b" goes down one level per name.
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(ch => ch.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Unity smooths this value over recent frames; here it is the same as deltaTime.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	// Kept in a file in Application.persistentDataPath, so it lasts between runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		/// <summary>
		/// Each set rewrites the whole file at once, where Unity keeps changes in memory until Save
		/// or quit. Values are stored untyped, so a number written with SetString reads back
		/// through GetInt, where Unity keeps ints and strings apart and returns the default.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "resort2-data");
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static bool quitRequested;

		/// <summary>
		/// Unity's persistentDataPath is read-only. Here it can be set, which moves the prefs file
		/// and makes PlayerPrefs load again from the new place.
		/// </summary>
		public static string persistentDataPath
		{
			get { return dataPath; }
			set { dataPath = value; PlayerPrefs.Reload(); }
		}

		// Ends the frame first when called during one, as the engine does.
		public static void LoadLevel(string name)
		{
			if (Host.inFrame) Host.pendingLevel = name;
			else Host.Load(name);
		}

		/// <summary>
		/// Unity ends the player here, and ignores the call in the editor. This stub only sets a
		/// flag, which Run checks before each frame.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Input
	{
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
	}

	// There is nothing to load: every asset is a blank placeholder.
	public static class Resources
	{
		public static Object Load(string path) { return null; }
	}

	public class GUISkin : Object { }

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { return floats.TryGetValue(property, out float v) ? v : 0f; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public int sortingOrder;
		public Material material = new Material();
	}

	public class Animator : Behaviour
	{
		public string state = string.Empty;
		public Dictionary<string, bool> flags = new Dictionary<string, bool>();
		/// <summary>
		/// Only the state name is stored. No clip runs and no transition or animation event
		/// follows, unlike Unity.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
		public void SetBool(string flag, bool value) { flags[flag] = value; }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class BoxCollider2D : Behaviour { }
	public class BoxCollider : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// The clip is only listed and announced; no sound is played.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { played.Add(clip); Host.Say("sound: " + (clip == null ? "none" : clip.name)); }
	}

	/// <summary>
	/// The host's side of the stand-in: scene builders, the frame loop, taps, focus, and the
	/// bookkeeping the engine would do (life cycle, coroutines, deferred destruction).
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<Exception> exceptions = new List<Exception>();
		public static Action<string> output = Console.WriteLine;
		internal static bool building, inFrame;
		internal static string pendingLevel;
		public static int frameCount { get; private set; }
		public static float frameSeconds = 0.05f;

		public static void Say(string text) { output?.Invoke(text); }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Forgets every object and coroutine; the next run starts from nothing.
		public static void Reset(string dataPath)
		{
			all.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			exceptions.Clear();
			Application.persistentDataPath = dataPath;
			Application.loadedLevelName = string.Empty;
			Application.quitRequested = false;
			Time.timeScale = 1f;
			Time.time = 0f;
			pendingLevel = null;
			inFrame = false;
		}

		// A template held outside the scene: never found, never updated, only instantiated.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			go.activeFlag = true;
			return go;
		}

		internal static IEnumerable<GameObject> Roots()
		{
			return all.Where(g => g.transform.parent == null && !g.prefab && !g.destroyed).ToList();
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform ch in go.transform.children.ToList())
				foreach (GameObject g in Tree(ch.gameObject)) yield return g;
		}

		public static IEnumerable<GameObject> Active() { return Roots().SelectMany(Tree).Where(g => g.activeInHierarchy); }

		internal static void Load(string name)
		{
			foreach (GameObject go in Roots()) if (!go.kept) DestroyNow(go);
			all.RemoveAll(g => g.prefab);
			Application.loadedLevelName = name;
			Say("[scene " + name + "]");
			building = true;
			try
			{
				if (scenes.TryGetValue(name, out Action build)) build();
				else Say("(no builder for scene " + name + ")");
			}
			finally { building = false; }
			foreach (GameObject go in Roots()) if (!go.kept && go.activeInHierarchy) WakeTree(go);
		}

		static void WakeTree(GameObject go)
		{
			foreach (GameObject g in Tree(go))
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour m) || m.destroyed) return;
			if (!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
		}

		internal static void ActivityChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now || building) return;
			if (now) WakeTree(go);
			else
				foreach (GameObject g in Tree(go))
					foreach (Coroutine c in coroutines) if (c.owner.gameObject == g) c.done = true;
		}

		// Public List<> and array fields left null get empty ones, as the serializer does.
		internal static void FillSerializedDefaults(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// The script method of that name taking at most that many arguments, looked up once per type.
		static MethodInfo Method(Type type, string method, int argCount)
		{
			if (!methods.TryGetValue((type, method, argCount), out MethodInfo m))
				methods[(type, method, argCount)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= argCount);
			return m;
		}

		internal static object Call(Component target, string method, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), method, args.Length);
			if (m == null) return null;
			try { return m.Invoke(target, args.Take(m.GetParameters().Length).ToArray()); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		static void Report(Exception e)
		{
			exceptions.Add(e);
			Say("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		internal static void Send(GameObject go, string method, object[] args, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour) || Method(c.GetType(), method, args.Length) == null) continue;
				received = true;
				Call(c, method, args);
			}
			if (!received && requireReceiver) Say("SendMessage " + method + " has no receiver on " + go.name);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Say("Coroutine couldn't be started because " + owner.name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; Report(e); return; }
			c.resumeFrame = frameCount + 1;
			// Any yielded value other than WaitForSeconds resumes on the next frame. So yielding a
			// Coroutine does not wait for it to finish here, unlike Unity.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		static void Each(string method)
		{
			foreach (GameObject g in Active().ToList())
				foreach (Component c in g.components.ToList())
					if (c is MonoBehaviour m && m.enabled && !m.destroyed && g.activeInHierarchy)
					{
						if (method == "Start") { if (m.started) continue; m.started = true; }
						else if (!m.started) continue;
						Call(m, method);
					}
		}

		// One frame: Start, Update, coroutines, then destruction and a pending scene load.
		public static void Frame()
		{
			inFrame = true;
			frameCount++;
			// deltaTime is the fixed frameSeconds, 0.05 s by default, scaled by timeScale, not the
			// real time a frame took as in Unity.
			Time.deltaTime = frameSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Only Start and Update are sent. LateUpdate, FixedUpdate and OnGUI never run here,
			// unlike Unity.
			Each("Start");
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (frameCount >= c.resumeFrame && Time.time + 0.001f >= c.resumeAt) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c && !c.destroyed)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			inFrame = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			// No OnDestroy message reaches the scripts of a destroyed object here, unlike Unity.
			foreach (GameObject g in Tree(go).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				all.Remove(g);
			}
			foreach (Coroutine c in coroutines) if (c.owner.destroyed) c.done = true;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / frameSeconds);
			for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
		}

		// A tap reaches an active object with an enabled box collider.
		public static bool Tap(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			BoxCollider2D c2 = go.GetComponent<BoxCollider2D>();
			BoxCollider c3 = go.GetComponent<BoxCollider>();
			if (!((c2 != null && c2.enabled) || (c3 != null && c3.enabled))) return false;
			Send(go, "OnMouseDown", new object[0], false);
			return true;
		}

		public static void Focus(bool focus)
		{
			foreach (GameObject g in Active().ToList()) Send(g, "OnApplicationFocus", new object[] { focus }, false);
		}

		public static T FindComponent<T>() where T : class
		{
			return Active().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		internal static GameObject FindByComponentName(string typeName)
		{
			return Active().FirstOrDefault(g => g.components.Any(c => c.GetType().Name == typeName));
		}

		// Deep copy: public fields keep their values; references into the copied tree point into the copy.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<object, object> pair in map.ToList())
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			building = wasBuilding;
			if (copy.activeInHierarchy && !building) WakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name) { tag = src.tag, activeFlag = src.activeFlag };
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localScale = src.transform.localScale;
			if (parent != null)
			{
				dst.transform.parentTransform = parent;
				parent.children.Add(dst.transform);
			}
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = dst.AddComponent(c.GetType());
			foreach (Transform ch in src.transform.children) CopyTree(ch.gameObject, dst.transform, map);
			return dst;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabledFlag;
			bool engineType = src.GetType().Assembly == typeof(Host).Assembly;
			// Only public fields of game scripts are copied. A private field marked SerializeField
			// keeps its initial value in the clone here, where Unity copies it.
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || engineType) f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			if (value is Material) return new Material();
			// A dictionary's entries are copied into the clone here. Unity does not serialize
			// dictionaries, so it leaves the clone's field as its initializer made it.
			if (value is IDictionary dict) return Activator.CreateInstance(value.GetType(), dict);
			return value;
		}
	}
}
