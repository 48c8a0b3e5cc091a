// Stand-in for the Unity engine (UnityEngine): renderers, cameras, colliders, physics queries, animation and audio state.
// Nothing is drawn or played: each component only keeps the state the game reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader with the asked name, while Unity's Shader.Find gives null for
		/// a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
		public bool HasProperty(string property) { return property == "_Color" || property == "_MainTex" || textures.ContainsKey(property); }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Texture GetTexture(string property) { Texture t; return property == "_MainTex" ? mainTexture : textures.TryGetValue(property, out t) ? t : null; }
		public void SetTexture(string property, Texture t) { if (property == "_MainTex") mainTexture = t; else textures[property] = t; }
		/// <summary>
		/// SetColor and GetColor ignore the property name and always use the main color, unlike
		/// Unity, which keeps each named color property apart.
		/// </summary>
		public void SetColor(string property, Color c) { color = c; }
		public Color GetColor(string property) { return color; }
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } set { size = value * 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p)
		{
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
		// Slab test; the distance along the ray to the entry point, or -1.
		internal float Intersect(Vector3 origin, Vector3 direction)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = min[i], hi = max[i];
				if (Math.Abs(direction[i]) < 1e-8f)
				{
					if (origin[i] < lo || origin[i] > hi) return -1;
					continue;
				}
				float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return far < Math.Max(near, 0) ? -1 : Math.Max(near, 0);
		}
	}

	public class Renderer : Component
	{
		private Material materialValue;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; } = new Material();
		public Material material
		{
			get { return materialValue ?? (materialValue = new Material(sharedMaterial)); }
			set { materialValue = value; }
		}
		/// <summary>
		/// Holds only one material, while Unity gives one entry per material slot of the renderer.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { material = value.FirstOrDefault(); } }
		public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } set { sharedMaterial = value.FirstOrDefault(); } }
		/// <summary>
		/// The box comes from the transform's position and lossyScale, while Unity takes it from
		/// the mesh's extent in the world.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		/// <summary>
		/// Every normal is set to Vector3.back, while Unity works the normals out from the
		/// triangles.
		/// </summary>
		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; for (int i = 0; i < normals.Length; i++) normals[i] = Vector3.back; }
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Font : Object { }

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		/// <summary>
		/// The size is fixed at 8 pixels a character and 16 high, while Unity measures the text
		/// with its font.
		/// </summary>
		public Rect GetScreenRect(Camera cam) { Vector3 p = cam.WorldToScreenPoint(transform.position); return new Rect(p.x, p.y, text.Length * 8, 16); }
		public int fontSize { get; set; }
		public Material material { get; set; } = new Material();
		public Vector2 pixelOffset { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public enum TextAlignment
	{
		Left, Center, Right
	}

	public enum LightType
	{
		Spot, Directional, Point
	}

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public int cullingMask { get; set; } = -1;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}

	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public void MovePosition(Vector3 p) { transform.position = p; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Falls back to any camera when no active one is tagged MainCamera, while Unity's
			// Camera.main then gives null.
			get { return Host.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null) ?? FindObjectOfType<Camera>(); }
		}
		public static Camera mainCamera { get { return main; } }
		public CameraClearFlags clearFlags { get; set; }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 384;
		public float fieldOfView { get; set; } = 60;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public Color backgroundColor { get; set; }

		// Orthographic projection: the screen centre looks at the camera's position.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// The projection stays orthographic even when orthographic is false, and
			// WorldToScreenPoint does likewise, while Unity then projects in perspective with
			// fieldOfView.
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 local = new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 local = new Quaternion(-transform.rotation.x, -transform.rotation.y, -transform.rotation.z, transform.rotation.w) * (p - transform.position);
			return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
		public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public struct Ray
	{
		private Vector3 directionValue;
		public Vector3 origin;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; directionValue = direction.normalized; }
		public Vector3 direction { get { return directionValue; } set { directionValue = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + directionValue * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			// Every collider kind is tested as the box of its bounds, so a sphere's radius and a
			// mesh's shape play no part, unlike Unity.
			float d = bounds.Intersect(ray.origin, ray.direction);
			hit = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d) };
			return d >= 0 && d <= distance;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	[System.Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	public class ControllerColliderHit
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2;
		/// <summary>
		/// Always grounded, and Move passes through colliders and reports Below, while Unity's
		/// controller stops or slides at colliders and reports what it touched.
		/// </summary>
		public bool isGrounded { get { return true; } }
		public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.Below; }
		public void SimpleMove(Vector3 speed) { transform.position += speed * Time.deltaTime; }
	}

	public static class Physics
	{
		// Every layer but Ignore Raycast (layer 2).
		public const int DefaultRaycastLayers = ~(1 << 2);
		private static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		// A trigger collider that a moving body's collider starts to overlap tells both objects'
		// behaviours OnTriggerEnter, once per contact.
		internal static void Step()
		{
			// Only OnTriggerEnter is ever sent, tested on bounding boxes; Unity also sends
			// OnTriggerStay and OnTriggerExit, which never reach behaviours here.
			HashSet<Collider> all = new HashSet<Collider>(Active(-1));
			List<Collider> triggers = all.Where(c => c.isTrigger).ToList();
			if (triggers.Count == 0)
			{
				// Most scenes have no trigger: nothing to test each frame.
				touching.Clear();
				return;
			}
			touching.RemoveWhere(p => !triggers.Contains(p.Key) || !all.Contains(p.Value) || !Overlap(p.Key.bounds, p.Value.bounds));
			foreach (Collider trigger in triggers)
			{
				foreach (Collider other in all.Where(c => c != trigger && (c.rigidbody != null || trigger.rigidbody != null)))
				{
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(trigger, other);
					if (!touching.Contains(pair) && Overlap(trigger.bounds, other.bounds))
					{
						touching.Add(pair);
						foreach (MonoBehaviour b in trigger.GetComponents<MonoBehaviour>()) b.CallMethod("OnTriggerEnter", other);
						foreach (MonoBehaviour b in other.GetComponents<MonoBehaviour>()) b.CallMethod("OnTriggerEnter", trigger);
					}
				}
			}
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
		}

		private static IEnumerable<Collider> Active(int mask)
		{
			return Host.Objects.Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
				.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
		}
		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, -1); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, -1); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int mask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Active(mask))
			{
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance)) hits.Add(hit);
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int mask)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, mask);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, -1); }
		public static bool Linecast(Vector3 start, Vector3 end, int mask)
		{
			return RaycastAll(new Ray(start, end - start), Vector3.Distance(start, end), mask).Length > 0;
		}
		public static bool Linecast(Vector3 start, Vector3 end) { return Linecast(start, end, -1); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int mask)
		{
			return Active(mask).Where(c =>
			{
				Bounds b = c.bounds;
				Vector3 a = b.min, z = b.max;
				Vector3 p = new Vector3(Mathf.Clamp(position.x, a.x, z.x), Mathf.Clamp(position.y, a.y, z.y), Mathf.Clamp(position.z, a.z, z.z));
				return Vector3.Distance(p, position) <= radius;
			}).ToArray();
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
	}

	public enum WrapMode
	{
		Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1
	}

	public enum AnimationBlendMode
	{
		Blend, Additive
	}

	public enum PlayMode
	{
		StopSameLayer, StopAll
	}

	public enum QueueMode
	{
		CompleteOthers, PlayNow
	}

	public class AnimationClip : Object
	{
		public readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public void SetCurve(string path, System.Type type, string property, AnimationCurve curve) { curves[path + "/" + type.Name + "." + property] = curve; }
		public float length { get; set; } = 1;
		public float frameRate { get; set; } = 30;
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		public float weight { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length == 0 ? 1 : time / length; } set { time = value * length; } }
		public float normalizedSpeed { get { return length == 0 ? speed : speed / length; } set { speed = value * length; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		public void RemoveMixingTransform(Transform mix) { }
	}

	// Clips advance in time every frame; a clip that is not looped ends at its length.
	public class Animation : Behaviour, IEnumerable
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool playAutomatically { get; set; } = true;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState { name = name, clip = new AnimationClip { name = name }, wrapMode = wrapMode };
					states[name] = s;
				}
				return s;
			}
		}
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
		public AnimationClip GetClip(string name) { return states.ContainsKey(name) ? states[name].clip : null; }
		public int GetClipCount() { return states.Count; }
		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { return states.ContainsKey(name) && states[name].enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			foreach (AnimationState other in states.Values) if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) other.enabled = false;
			s.enabled = true;
			s.weight = 1;
			s.time = s.speed < 0 ? s.length : 0;
			Host.Track(this);
			return true;
		}
		/// <summary>
		/// The fade length is ignored and the clip switches at once, while Unity blends over that
		/// time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { Play(name); }
		public void CrossFade(string name, float fade, PlayMode mode) { Play(name, mode); }
		public void Blend(string name) { Blend(name, 1, 0.3f); }
		public void Blend(string name, float weight) { Blend(name, weight, 0.3f); }
		public void Blend(string name, float weight, float fade)
		{
			AnimationState s = this[name];
			if (!s.enabled) s.time = 0;
			s.enabled = weight > 0;
			s.weight = weight;
			Host.Track(this);
		}
		/// <summary>
		/// Starts the clip at once, while Unity waits for the clips already playing to finish.
		/// </summary>
		public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
		public AnimationState PlayQueued(string name, QueueMode mode) { Play(name); return this[name]; }
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
		public void SyncLayer(int layer) { foreach (AnimationState s in states.Values) if (s.layer == layer) s.time = 0; }
		public void Stop(string name) { if (states.ContainsKey(name)) { states[name].enabled = false; states[name].time = 0; } }
		public void Sample() { }
		public void Rewind(string name) { this[name].time = 0; }
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values.Where(x => x.enabled))
			{
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) continue;
				if (s.time >= s.length || s.time < 0)
				{
					s.enabled = false;
					s.time = 0;
				}
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			Animation copy = new Animation { gameObject = owner, clip = clip, wrapMode = wrapMode };
			foreach (KeyValuePair<string, AnimationState> p in states) copy[p.Key].clip = p.Value.clip;
			return copy;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1;
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	// Keeps play state and time only; there is no audio device.
	public class AudioSource : Behaviour
	{
		private float startTime;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; }
		public bool isPlaying { get { return clip != null && startTime >= 0 && (loop || Time.time - startTime < clip.length); } }
		public float time { get { return isPlaying ? (Time.time - startTime) % Math.Max(clip.length, 1e-3f) : 0; } set { startTime = Time.time - value; } }
		public AudioSource() { startTime = -1; }
		public void Play() { startTime = Time.time; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { startTime = -1; }
		/// <summary>
		/// Acts as Stop, so a later Play starts from the beginning, while Unity resumes where it
		/// paused.
		/// </summary>
		public void Pause() { startTime = -1; }
		/// <summary>
		/// Plays nothing and leaves isPlaying unchanged, while Unity plays the clip over the
		/// source.
		/// </summary>
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public int AddKey(float time, float value) { List<Keyframe> list = new List<Keyframe>(keys); list.Add(new Keyframe(time, value)); list.Sort((a, b) => a.time.CompareTo(b.time)); keys = list.ToArray(); return list.FindIndex(k => k.time == time); }
		public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) { return new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1)); }
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (t > keys[i].time) continue;
				float u = (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
				// Between keys the curve eases with smoothstep and has no tangents, while Unity
				// interpolates with each key's tangents.
				u = u * u * (3 - 2 * u);
				return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * u;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
