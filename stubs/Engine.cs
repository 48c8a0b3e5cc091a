// Stand-in for the Unity engine (UnityEngine): time, input and screen fed by the host, application, settings, resources, log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
			frameCount++;
		}
	}

	public enum KeyCode
	{
		None, Return, LeftArrow, RightArrow, LeftBracket, RightBracket, BackQuote,
		Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Alpha0,
		E, L, M, O, P, R, U, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, World0, LeftShift, RightShift
	}

	public enum DeviceOrientation
	{
		Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown
	}

	// Input is fed by the host: a key press or a mouse button lasts one frame unless the host holds it.
	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		private static readonly bool[] buttons = new bool[3];
		private static readonly bool[] buttonsDown = new bool[3];
		private static readonly bool[] buttonsUp = new bool[3];

		public static Vector3 mousePosition { get; set; }
		public static DeviceOrientation deviceOrientation { get; set; }
		/// <summary>
		/// Always 0 in this stub, unlike Unity, which reports how many fingers are touching the
		/// screen.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static string inputString { get; set; } = "";

		public static void PressKey(KeyCode key) { pressed.Add(key); held.Add(key); }
		public static void ReleaseKey(KeyCode key) { held.Remove(key); }
		public static void SetMouseButton(int button, bool down)
		{
			if (down && !buttons[button]) buttonsDown[button] = true;
			if (!down && buttons[button]) buttonsUp[button] = true;
			buttons[button] = down;
		}

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		// A key name such as "left shift" names the KeyCode with its words joined: LeftShift.
		public static bool GetKey(string name)
		{
			return GetKey((KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true));
		}
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
		public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }
		public static bool GetMouseButton(int button) { return buttons[button]; }

		internal static void EndFrame()
		{
			foreach (KeyCode k in pressed) held.Remove(k);
			pressed.Clear();
			inputString = "";
			Array.Clear(buttonsDown, 0, 3);
			Array.Clear(buttonsUp, 0, 3);
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
		public static bool fullScreen { get; set; }
		/// <summary>
		/// The refresh rate is fixed at 60 here, while Unity reports the display's own rate.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static Resolution[] resolutions { get; set; } = new Resolution[0];
		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, LinuxPlayer
	}

	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	public enum LogType
	{
		Error, Assert, Warning, Log, Exception
	}

	public static class Application
	{
		/// <summary>
		/// isEditor and platform are fixed values in this stub (not the editor, a Linux player),
		/// whereas Unity reports where the game actually runs.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate { get; set; }
		public static bool isLoadingLevel { get { return Host.PendingLevel != null; } }
		public static string loadedLevelName { get { return Host.LoadedLevel; } }
		public static bool HasQuit { get; private set; }
		/// <summary>
		/// The working directory stands in here, while Unity gives a per-user folder kept for the
		/// application.
		/// </summary>
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
		// The scene change is handed to the host at the start of the next frame.
		public static void LoadLevel(string name) { Host.RequestLevel(name); }
		public static void LoadLevel(int index) { Host.RequestLevel(Host.LevelNames[index]); }
		/// <summary>
		/// Only sets HasQuit and logs here, whereas Unity closes the running player.
		/// </summary>
		public static void Quit() { HasQuit = true; Debug.Log("Application.Quit"); }
		public static void RegisterLogCallback(LogCallback handler) { Debug.callback = handler; }
	}

	// Kept in a plain key=value file in the working directory (or where UNITY_PLAYERPREFS points).
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		public static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt"); }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int eq = line.IndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = Uri.UnescapeDataString(line.Substring(eq + 1));
						}
					}
				}
				return values;
			}
		}

		public static void Reload() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int fallback) { string v; int i; return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : fallback; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float fallback)
		{
			string v; float f;
			return Values.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : fallback;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string fallback) { string v; return Values.TryGetValue(key, out v) ? v : fallback; }
		/// <summary>
		/// Each setter rewrites the whole file at once in this stub, while Unity keeps changes in
		/// memory until Save is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); Save(); }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
		}
	}

	// Loads assets from the folder named by UNITY_RESOURCES (default: Resources): text files become TextAssets,
	// a folder becomes a GameObject prefab with that name; anything else is not found.
	public static class Resources
	{
		public static string Folder
		{
			get { return Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string full = Path.Combine(Folder, path);
			string folder = Path.GetDirectoryName(full);
			string file = File.Exists(full) ? full : null;
			if (file == null && Directory.Exists(folder))
			{
				file = Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault();
			}
			if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
			{
				return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
			}
			if (Directory.Exists(full) && type.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject prefab = new GameObject(Path.GetFileName(full));
				prefab.SetActive(false);
				prefab.asset = true;
				Object.DontDestroyOnLoad(prefab);
				return prefab;
			}
			if (file != null && typeof(ScriptableObject).IsAssignableFrom(type))
			{
				// A scriptable asset is kept as a JSON file of its public fields.
				JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
				options.Converters.Add(new SerializedFields());
				Object asset = (Object)JsonSerializer.Deserialize(File.ReadAllText(file), type, options);
				asset.name = Path.GetFileNameWithoutExtension(file);
				return asset;
			}
			Object placeholder = Host.PrefabLoader != null ? Host.PrefabLoader(path, type) : null;
			if (placeholder is GameObject)
			{
				((GameObject)placeholder).asset = true;
				Object.DontDestroyOnLoad(placeholder);
			}
			return placeholder;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		/// <summary>
		/// An empty body in this stub, unlike Unity, which unloads assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets() { }
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Host.Objects.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	// As the engine does for a serialized object, a type with no parameterless constructor is created
	// without running one, and its public serialized fields are then set from the JSON.
	internal class SerializedFields : JsonConverterFactory
	{
		public override bool CanConvert(Type type)
		{
			return type.IsClass && !type.IsAbstract && !type.IsArray && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) == null;
		}

		public override JsonConverter CreateConverter(Type type, JsonSerializerOptions options)
		{
			return (JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(type));
		}

		private class Converter<T> : JsonConverter<T>
		{
			public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
			{
				JsonElement json = JsonDocument.ParseValue(ref reader).RootElement;
				object value = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					JsonElement fieldJson;
					if (!field.IsNotSerialized && json.TryGetProperty(field.Name, out fieldJson))
					{
						field.SetValue(value, JsonSerializer.Deserialize(fieldJson, field.FieldType, options));
					}
				}
				return (T)value;
			}

			public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
			{
				throw new NotSupportedException();
			}
		}
	}

	public class TextAsset : Object
	{
		private readonly byte[] data;
		public TextAsset(byte[] data) { this.data = data; }
		public byte[] bytes { get { return data; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public class GUISkin : ScriptableObject
	{
	}

	public static class Debug
	{
		internal static LogCallback callback;
		/// <summary>
		/// Fixed at false here, unlike Unity, where it is true in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Write(message, LogType.Log); }
		/// <summary>
		/// The context object is ignored in this stub, while Unity uses it to point at that object
		/// in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogError(object message, Object context) { LogError(message); }
		/// <summary>
		/// The DrawLine overloads and Break do nothing here, whereas Unity draws the lines in the
		/// Scene view and Break pauses the editor.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawLine(Vector3 from, Vector3 to, Color color) { }
		public static void DrawLine(Vector3 from, Vector3 to, Color color, float duration) { }
		public static void Break() { }
		private static void Write(object message, LogType type)
		{
			string text = (type == LogType.Log ? "" : type + ": ") + message;
			Console.WriteLine(text);
			if (callback != null) callback(text, "", type);
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, English, Polish
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// Calls the window function at once and returns the rect unchanged, while Unity draws a
		/// window the user can drag and returns its moved rect.
		/// </summary>
		public static Rect Window(int id, Rect rect, WindowFunction func, string title) { func(id); return rect; }
	}

	public class GUILayoutOption
	{
	}

	// Immediate-mode debug layout: nothing is drawn. The host reads the controls of the last OnGUI pass
	// (buttons, labels and the texts of a selection grid, in order) and presses one by its label: the
	// control answers as pressed on the next pass only.
	public static class GUILayout
	{
		private static readonly List<string> pass = new List<string>();
		public static string[] LastPass { get; private set; } = new string[0];
		public static string Pressed { get; set; }

		internal static void EndPass()
		{
			LastPass = pass.ToArray();
			pass.Clear();
			Pressed = null;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] options) { return position; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static void Label(string text, params GUILayoutOption[] options) { pass.Add("label " + text); }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			pass.Add("button " + text);
			return Press(text);
		}
		public static int SelectionGrid(int selected, string[] texts, int columns, params GUILayoutOption[] options)
		{
			pass.AddRange(texts.Select(t => "tab " + t));
			int index = Array.IndexOf(texts, Pressed);
			return index >= 0 && Press(texts[index]) ? index : selected;
		}
		// Only the first control with the pressed label answers.
		private static bool Press(string text)
		{
			if (text != Pressed) return false;
			Pressed = null;
			return true;
		}
	}

	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		/// <summary>
		/// The Gizmos draw methods have empty bodies here, unlike Unity, which draws the shapes in
		/// the Scene view.
		/// </summary>
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public struct LayerMask
	{
		private static readonly List<string> names = new List<string> { "Default" };
		public int value;
		/// <summary>
		/// An unknown name is added as a new layer and gets the next index here, whereas Unity
		/// returns -1 for a layer that is not defined.
		/// </summary>
		public static int NameToLayer(string name)
		{
			if (!names.Contains(name)) names.Add(name);
			return names.IndexOf(name);
		}
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}
}
