// Stand-in for the game engine's object model: objects, game objects, components, messages,
// coroutines, the scene and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Compares references only, so a destroyed object does not equal null here, while Unity's
		/// Equals, like its == operator, treats a destroyed object as null.
		/// </summary>
		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Marks the root of whatever object it is given, while Unity keeps only root objects (or
		/// components on them) and warns for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T)
							return (T)(object)c;
			return null;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool keep;
		internal bool inScene;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			if (!Engine.cloning) {
				inScene = true;
				Engine.objects.Add(this);
				if (Engine.building)
					Engine.built.Add(this);
			}
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public bool activeInHierarchy {
			get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active {
			get { return selfActive; }
			set { ChangeActive(delegate { selfActive = value; }); }
		}

		public void SetActiveRecursively(bool state)
		{
			ChangeActive(delegate {
				foreach (GameObject go in Subtree())
					go.selfActive = state;
			});
		}

		void ChangeActive(Action change)
		{
			List<GameObject> tree = Subtree();
			bool[] before = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++)
				before[i] = tree[i].activeInHierarchy;
			change();
			for (int i = 0; i < tree.Count; i++) {
				bool now = tree[i].activeInHierarchy;
				if (now && !before[i])
					Engine.Activate(tree[i]);
				else if (!now && before[i])
					Engine.Deactivate(tree[i]);
			}
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(this);
			foreach (Transform child in transform.children)
				list.AddRange(child.gameObject.Subtree());
			return list;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (inScene && activeInHierarchy && !Engine.building)
				Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Subtree())
				if (go.activeInHierarchy || !go.inScene && go.selfActive)
					foreach (Component c in go.components)
						if (c is T)
							list.Add(c as T);
			return list.ToArray();
		}

		public void SendMessage(string methodName)
		{
			Send(methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, value, true);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Send(methodName, value, value != null, options);
		}

		/// <summary>
		/// Calls the components whatever their object's active state, while Unity sends no message
		/// to an inactive object.
		/// </summary>
		void Send(string methodName, object value, bool hasValue, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call(c, methodName, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Matches the whole name only, while Unity's Find also takes a path with slashes through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public Renderer renderer {
			get { return owner.GetComponent<Renderer>(); }
		}

		public Collider collider {
			get { return owner.GetComponent<Collider>(); }
		}

		public Animation animation {
			get { return owner.GetComponent<Animation>(); }
		}

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return owner.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			owner.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && owner.inScene && owner.activeInHierarchy)
					Engine.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(routine);
			coroutines.Add(co);
			co.Step(this);
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines)
				co.done = true;
			coroutines.Clear();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		IEnumerator routine;
		object waitFor;
		float resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		bool Ready()
		{
			if (waitFor is WaitForSeconds)
				return Time.time >= resumeAt;
			if (waitFor is AsyncOperation)
				return ((AsyncOperation)waitFor).isDone;
			if (waitFor is Coroutine)
				return ((Coroutine)waitFor).done;
			return true;
		}

		internal void Step(MonoBehaviour owner)
		{
			if (done || !Ready())
				return;
			bool more = false;
			try {
				more = routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(owner.GetType().Name + ": " + e);
			}
			if (!more) {
				done = true;
				owner.coroutines.Remove(this);
				return;
			}
			waitFor = routine.Current;
			if (waitFor is WaitForSeconds)
				resumeAt = Time.time + ((WaitForSeconds)waitFor).seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool isDone;
		public float progress;
	}

	/// <summary>
	/// The player's part that the host drives: the scene's objects, the frame loop, scene loading.
	/// </summary>
	public static class Engine
	{
		public const float fixedStep = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> built = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<AsyncOperation> loading = new List<AsyncOperation>();
		internal static bool cloning;
		internal static bool building;
		internal static string pendingLevel;
		static float fixedTime;
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		public static GameObject[] Objects {
			get { return objects.ToArray(); }
		}

		/// <summary>Forgets the whole scene and the engine's state, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			built.Clear();
			destroyQueue.Clear();
			loading.Clear();
			touching.Clear();
			pendingLevel = null;
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			Messenger.Cleanup();
			Application.loadedLevelName = null;
			Application.quitting = false;
		}

		/// <summary>Objects made between BeginBuild and EndBuild wake together, as a loaded scene does.</summary>
		public static void BeginBuild()
		{
			building = true;
		}

		public static void EndBuild()
		{
			building = false;
			GameObject[] made = built.ToArray();
			built.Clear();
			foreach (GameObject go in made)
				if (go.activeInHierarchy && !go.destroyed && go.inScene)
					Activate(go);
		}

		/// <summary>Takes an object and its children out of the scene: an asset to copy from.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject part in go.Subtree()) {
				part.inScene = false;
				objects.Remove(part);
			}
			return go;
		}

		public static void LoadScene(string level, bool additive)
		{
			Action builder;
			if (!scenes.TryGetValue(level, out builder)) {
				Debug.Log("Scene " + level + " is not there");
				return;
			}
			if (!additive) {
				foreach (GameObject go in objects.ToArray())
					if (!go.transform.root.gameObject.keep && go.transform.parent == null)
						DestroyNow(go);
				destroyQueue.Clear();
				Messenger.Cleanup();
				Application.loadedLevelName = level;
				Time.levelLoadTime = Time.time;
			}
			Debug.Log("Scene: " + level + (additive ? " added" : " loaded"));
			BeginBuild();
			try {
				builder();
			} finally {
				EndBuild();
			}
		}

		/// <summary>One frame of dt real seconds; input, where given, is delivered before Update.</summary>
		public static void Frame(float dt, Action input = null)
		{
			Time.unscaledDeltaTime = dt;
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;

			while (fixedTime + fixedStep <= Time.time) {
				fixedTime += fixedStep;
				Time.deltaTime = fixedStep;
				Broadcast("FixedUpdate");
				Contacts();
			}
			Time.deltaTime = dt * Time.timeScale;
			foreach (Behaviour b in Live()) {
				if (!b.started && b.owner.activeInHierarchy && b.isEnabled && !b.destroyed) {
					b.started = true;
					Call(b, "Start", null, false);
				}
			}
			if (input != null)
				input();
			Broadcast("Update");
			foreach (Behaviour b in Live()) {
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && b.owner.activeInHierarchy && !b.destroyed)
					foreach (Coroutine co in mb.coroutines.ToArray())
						co.Step(mb);
			}
			Broadcast("LateUpdate");

			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray()) {
				if (entry.Value <= Time.time) {
					destroyQueue.Remove(entry);
					DestroyNow(entry.Key);
				}
			}
			foreach (AsyncOperation op in loading.ToArray()) {
				op.progress += 0.1f;
				if (op.progress >= 0.9f) {
					loading.Remove(op);
					LoadScene(op.level, true);
					op.progress = 1f;
					op.isDone = true;
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level, false);
			}
			Input.EndFrame();
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour)
						list.Add((Behaviour)c);
			return list;
		}

		static void Broadcast(string message)
		{
			foreach (Behaviour b in Live())
				if (b.started && b.isEnabled && !b.destroyed && b.owner.activeInHierarchy)
					Call(b, message, null, false);
		}

		/// <summary>
		/// Treats every collider as a sphere and sends only OnTriggerEnter, never OnTriggerStay or
		/// OnTriggerExit; unlike Unity, neither object needs a Rigidbody for the message to be
		/// sent.
		/// </summary>
		static void Contacts()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).isEnabled)
							all.Add((Collider)c);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || a.owner == b.owner)
						continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					if (a.owner.activeInHierarchy && !a.destroyed && b)
						CallAll(a.owner, "OnTriggerEnter", b);
					if (b.owner.activeInHierarchy && !b.destroyed && a)
						CallAll(b.owner, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		/// <summary>
		/// Skips disabled behaviours, while Unity still sends trigger messages to disabled
		/// MonoBehaviours.
		/// </summary>
		static void CallAll(GameObject go, string message, object value)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && ((Behaviour)c).isEnabled)
					Call(c, message, value, true);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake", null, false);
			}
			if (c is Behaviour && ((Behaviour)c).isEnabled && !c.destroyed)
				Call(c, "OnEnable", null, false);
		}

		internal static void Activate(GameObject go)
		{
			if (building || !go.inScene)
				return;
			foreach (Component c in go.components.ToArray())
				if (go.activeInHierarchy && !c.destroyed)
					Wake(c);
		}

		internal static void Deactivate(GameObject go)
		{
			if (building || !go.inScene)
				return;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour)
					((MonoBehaviour)c).StopAllCoroutines();
				if (c.awoken && c is Behaviour && ((Behaviour)c).isEnabled)
					Call(c, "OnDisable", null, false);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				// A Transform is removed here like any other component, while Unity refuses to
				// destroy a Transform.
				Component c = (Component)obj;
				if (c.awoken && c.owner.activeInHierarchy && c is Behaviour && ((Behaviour)c).isEnabled)
					Call(c, "OnDisable", null, false);
				if (c.awoken)
					Call(c, "OnDestroy", null, false);
				c.destroyed = true;
				c.owner.components.Remove(c);
				return;
			}
			bool wasActive = go.activeInHierarchy;
			List<GameObject> tree = go.Subtree();
			foreach (GameObject part in tree) {
				foreach (Component c in part.components.ToArray()) {
					if (c is MonoBehaviour)
						((MonoBehaviour)c).StopAllCoroutines();
					if (wasActive && part.activeInHierarchy && c.awoken && c is Behaviour && ((Behaviour)c).isEnabled)
						Call(c, "OnDisable", null, false);
				}
			}
			foreach (GameObject part in tree) {
				foreach (Component c in part.components.ToArray()) {
					if (c.awoken)
						Call(c, "OnDestroy", null, false);
					c.destroyed = true;
				}
				part.destroyed = true;
				objects.Remove(part);
			}
			go.transform.parent = null;
		}

		/// <summary>Calls a message by name, whatever its access; true when the component has it.</summary>
		internal static bool Call(Component c, string message, object value, bool hasValue)
		{
			MethodInfo[] found;
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), message);
			if (!methods.TryGetValue(key, out found)) {
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == message && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
							list.Add(m);
				found = list.ToArray();
				methods[key] = found;
			}
			if (found.Length == 0)
				return false;
			MethodInfo method = found[0];
			foreach (MethodInfo m in found)
				if ((m.GetParameters().Length == 1) == hasValue) {
					method = m;
					break;
				}
			try {
				object result = method.Invoke(c, method.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			} catch (TargetInvocationException e) {
				Debug.LogError(c.GetType().Name + "." + message + ": " + e.InnerException);
			} catch (ArgumentException e) {
				Debug.LogError(c.GetType().Name + "." + message + ": " + e.Message);
			}
			return true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy;
			cloning = true;
			try {
				copy = CloneTree(source, map);
			} finally {
				cloning = false;
			}
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			List<GameObject> tree = copy.Subtree();
			foreach (GameObject part in tree) {
				part.inScene = true;
				objects.Add(part);
			}
			foreach (GameObject part in tree)
				if (part.activeInHierarchy)
					Activate(part);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[from] = to;
			for (int i = 1; i < source.components.Count; i++) {
				Component c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
				copy.Attach(c);
				map[source.components[i]] = c;
			}
			foreach (Transform child in from.children)
				CloneTree(child.gameObject, map).transform.SetParent(to);
			return copy;
		}

		/// <summary>
		/// Copies public fields and every field of the engine's own types, but never a private
		/// field of a game script, whereas Unity's Instantiate also copies private fields marked
		/// SerializeField.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || engineType) && !f.IsDefined(typeof(NonSerializedAttribute), false))
						f.SetValue(to, MapValue(f.GetValue(from), map));
			}
		}

		/// <summary>
		/// Lists and other reference objects not in the map come back as the same instance, so
		/// original and copy share them, while Unity's serializer gives the copy its own lists.
		/// </summary>
		static object MapValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null)
				return null;
			if (map.TryGetValue(value, out mapped))
				return mapped;
			if (value is Material)
				return new Material((Material)value);
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone();
				if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
