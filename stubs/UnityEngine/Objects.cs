// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): the scene is a plain list of GameObjects that UnityHost.Player drives frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal double destroyAt = -1;

		public string name
		{
			get { return objectName ?? ""; }
			set { objectName = value; }
		}

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return Alive(a) == Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			// Unity can instantiate any Object, such as a material or a ScriptableObject; this
			// stub copies only GameObjects and Components and throws ArgumentException for
			// anything else.
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = source.Copy(source.name + "(Clone)", null);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.AwakeAll();
			if (original is Component) return copy.GetComponent(original.GetType());
			return copy;
		}

		internal Object CloneMembers() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			// A zero delay destroys at once here, so the object already compares equal to null on
			// the next line; Unity delays the actual destruction until after the current Update
			// loop, though still before rendering.
			if (t <= 0) obj.DestroyNow();
			else obj.destroyAt = Time.clock + t;
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		string objectTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Scene.objects.Add(this);
			components.Add(new Transform { gameObject = this });
		}

		public string tag { get { return objectTag; } set { objectTag = value; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unity's SetActive also sends OnEnable and OnDisable to the components; this stub sends
		/// neither, and only wakes components that have not had Awake yet.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy) AwakeAll();
		}

		internal void AwakeAll()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) c.AwakeOnce();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.AwakeAll();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			Serialization.FillDefaults(c);
			components.Add(c);
			if (activeInHierarchy) c.AwakeOnce();
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// Unity's Find also accepts a path with slashes, a parent's name then a child's; here the
		/// whole string must equal one active object's name.
		/// </summary>
		public static GameObject Find(string name) { return Scene.Active().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// Unity throws a UnityException when the tag is not defined in the tag manager; this stub
		/// has no tag list and returns null for any tag that no active object carries.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Scene.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal GameObject Copy(string copyName, Transform parent)
		{
			GameObject copy = new GameObject(copyName);
			copy.tag = tag;
			copy.active = false;
			copy.transform.parent = parent;
			foreach (Component c in components.Skip(1).Where(c => !c.destroyed))
			{
				// MemberwiseClone makes a shallow copy, so a field that points to a component or
				// child of the source keeps pointing at the source; Unity's Instantiate remaps
				// such references to the new objects in the copied hierarchy.
				Component cc = (Component)c.CloneMembers();
				cc.gameObject = copy;
				cc.ResetState();
				copy.components.Add(cc);
			}
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(child.gameObject.name, copy.transform);
			copy.active = active;
			return copy;
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			Scene.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		internal bool awoken;
		internal virtual void ResetState() { awoken = false; destroyed = false; }
		internal void AwakeOnce()
		{
			if (awoken) return;
			awoken = true;
			Messages.Send(this, "Awake");
		}
		internal override void DestroyNow()
		{
			base.DestroyNow();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In Unity, enabled is a property whose change sends OnEnable or OnDisable; here it is a
		/// plain field that sends nothing, and the player only checks it before Start and the
		/// per-frame messages.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Invocation> invokes = new List<Invocation>();
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void ResetState()
		{
			base.ResetState();
			started = false;
			invokes = new List<Invocation>();
			coroutines = new List<Coroutine>();
		}

		public void Invoke(string methodName, float time) { invokes.Add(new Invocation { method = methodName, due = Time.clock + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new Invocation { method = methodName, due = Time.clock + time, repeat = repeatRate }); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.stack.Push(routine);
			if (c.Step()) coroutines.Add(c);
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	internal class Invocation
	{
		internal string method;
		internal double due;
		internal float repeat;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		double waitUntil = -1;
		WWW waitFor;

		/// <summary>Runs until the next wait; false once the routine has ended.</summary>
		internal bool Step()
		{
			if (waitFor != null && !waitFor.isDone) return true;
			if (Time.clock + 1e-6 < waitUntil) return true;
			waitFor = null;
			waitUntil = -1;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) waitUntil = Time.clock + ((WaitForSeconds)y).seconds;
				if (y is WWW) waitFor = (WWW)y;
				// Any other yielded value, including a Coroutine returned by StartCoroutine, waits
				// just one frame here; Unity waits for a yielded Coroutine to finish before
				// resuming.
				return true;
			}
			return false;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Parents only make the hierarchy here: local values are the world values.</summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
		}
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
	}

	/// <summary>The loaded scene: every GameObject not yet destroyed, in creation order.</summary>
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static IEnumerable<GameObject> Active() { return objects.ToArray().Where(g => g.activeInHierarchy); }
	}

	/// <summary>Unity's messages: methods found by name, whatever their access.</summary>
	internal static class Messages
	{
		static Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			MethodInfo m;
			if (cache.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			cache[(type, name)] = m;
			return m;
		}

		internal static bool Send(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			return true;
		}
	}

	/// <summary>What the inspector gives a new component: "" for strings, empty arrays, and new
	/// instances of serializable plain classes, for public and [SerializeField] fields.</summary>
	internal static class Serialization
	{
		internal static void FillDefaults(object target)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					if (f.GetValue(target) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(target, "");
					else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsClass && !ft.IsAbstract && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(target, Activator.CreateInstance(ft));
				}
			}
		}
	}
}
