// Stand-in for the Unity engine (UnityEngine): objects, the GameObject/Component/Transform tree and the behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal bool keepOnLoad;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		private static int nextInstanceId;
		private readonly int instanceId = ++nextInstanceId;
		public int GetInstanceID() { return instanceId; }

		/// <summary>
		/// Destroy runs the teardown at once, so the object reads as null right after the call,
		/// whereas Unity only marks it and destroys it after the current Update loop;
		/// DestroyImmediate is the same call in this stub.
		/// </summary>
		public static void Destroy(Object obj) { if ((object)obj != null) obj.OnDestroyObject(); }
		public static void Destroy(Object obj, float delay) { Host.After(delay, () => Destroy(obj)); }
		public static void DestroyImmediate(Object obj) { Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			Component c = obj as Component;
			GameObject go = c != null ? c.gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null) return go.Clone(null);
			Component c = original as Component;
			if (c != null) return c.gameObject.Clone(null).GetComponent(c.GetType());
			// Any other kind of Object comes back as the same instance, not a copy, unlike Unity,
			// which clones it.
			return original;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		internal virtual void OnDestroyObject() { destroyed = true; }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		private static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool activeSelfValue = true;
		internal bool asset;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.Objects.Add(this);
		}
		public GameObject(string name, params Type[] types) : this(name)
		{
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		/// <summary>
		/// A tag never set is null in this stub, where Unity gives Untagged.
		/// </summary>
		public string tag { get; set; }

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			// Only this object's own behaviours are told of the change, not those of its children,
			// though in Unity the children's behaviours are enabled or disabled too when their
			// active state in the hierarchy changes.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.ActiveChanged();
		}
		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(value);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			// As in the engine, a behaviour added to an active object wakes at once.
			MonoBehaviour behaviour = c as MonoBehaviour;
			if (behaviour != null) behaviour.RunAwake();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// This overload searches inactive children too, unlike Unity's
		/// GetComponentInChildren(Type), which skips them as the generic form here does.
		/// </summary>
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren<Component>(true).FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			// The options argument is ignored and a missing receiver passes silently, whereas
			// Unity logs an error under RequireReceiver, the default of the shorter overloads.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) b.CallMethod(method, value);
		}
		public void BroadcastMessage(string method, object value)
		{
			foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>()) b.CallMethod(method, value);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject root in Host.Objects.ToList())
			{
				if (root.transform.parent != null || root.name != parts[0] || !root.activeInHierarchy) continue;
				Transform t = root.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			if (parts.Length == 1)
			{
				return Host.Objects.FirstOrDefault(g => g.name == path && g.activeInHierarchy);
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Host.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		// As in the engine, a script's references to objects of the copied tree point at their copies.
		internal GameObject Clone(Transform parent)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(parent, copies);
			foreach (MonoBehaviour c in copies.Values.OfType<MonoBehaviour>())
			{
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object target = field.GetValue(c) as Object;
						Array array = field.GetValue(c) as Array;
						if (target != null && copies.ContainsKey(target))
						{
							field.SetValue(c, copies[target]);
						}
						else if (array != null && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType()))
						{
							array = (Array)array.Clone();
							for (int i = 0; i < array.Length; i++)
							{
								Object element = array.GetValue(i) as Object;
								if (element != null && copies.ContainsKey(element)) array.SetValue(copies[element], i);
							}
							field.SetValue(c, array);
						}
					}
				}
			}
			return copy;
		}

		private GameObject CloneTree(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.layer = layer;
			copy.tag = tag;
			// A prefab asset stays inactive out of the scene; its copies are active.
			copy.activeSelfValue = activeSelfValue || asset;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
			{
				Component cloned = c.CloneFor(copy);
				copy.components.Add(cloned);
				copies[c] = cloned;
			}
			foreach (Transform child in transform.Children) child.gameObject.CloneTree(copy.transform, copies);
			return copy;
		}

		internal override void OnDestroyObject()
		{
			foreach (Transform child in transform.Children.ToList()) child.gameObject.OnDestroyObject();
			foreach (Component c in components.ToList()) c.OnDestroyObject();
			transform.parent = null;
			Host.Objects.Remove(this);
			base.OnDestroyObject();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
		public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentValue;
		private readonly List<Transform> children = new List<Transform>();
		private Vector3 localPositionValue;
		private Quaternion localRotationValue = Quaternion.identity;
		private Vector3 localScaleValue = Vector3.one;

		internal List<Transform> Children { get { return children; } }

		public Transform parent
		{
			get { return parentValue; }
			// As in the engine, the object keeps its place, turn and size in the world.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
		}
		private static float Divide(float scale, float by) { return by == 0 ? scale : scale / by; }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotationValue = parentValue == null ? value : Inverse(parentValue.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Inverse(rotation) * d; }
		public void Translate(Vector3 d) { localPositionValue += localRotationValue * d; }
		public void Translate(Vector3 d, Space space) { if (space == Space.World) position += d; else Translate(d); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler) { localRotationValue = localRotationValue * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis); }
		public void RotateAroundLocal(Vector3 axis, float angle) { Rotate(axis, angle * Mathf.Rad2Deg); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
		public void LookAt(Transform target) { LookAt(target.position); }

		private static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		internal override Component CloneFor(GameObject owner) { throw new InvalidOperationException(); }
	}

	public enum Space
	{
		World,
		Self
	}

	public class Behaviour : Component
	{
		private bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null) b.ActiveChanged();
			}
		}
	}
}
