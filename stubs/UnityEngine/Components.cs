// Stand-in for the Unity engine: camera, 2D line casts, input, screen, saves, and the parts that
// only keep what they were last told (animator, renderers) or print it (audio); nothing is drawn
// or sounded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// Never read: the view below is always orthographic, unlike Unity, which projects in
		/// perspective when this is false.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5;
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }

		Vector3 view { get { return new Vector3(2 * orthographicSize * Screen.width / Screen.height, 2 * orthographicSize, 1); } }
		/// <summary>
		/// Camera rotation is ignored and z is a plain world difference, unlike Unity, which
		/// applies the camera's rotation.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 d = p - transform.position, v = view;
			return new Vector3(d.x / v.x + 0.5f, d.y / v.y + 0.5f, d.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 v = view;
			return transform.position + new Vector3((p.x - 0.5f) * v.x, (p.y - 0.5f) * v.y, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>The first enabled box on a layer in the mask that the segment crosses (boxes may be rotated and scaled).</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			// Only BoxCollider2D shapes are tested and the hit holds just the collider, unlike
			// Unity, which tests every 2D collider and also gives point, normal and distance.
			RaycastHit2D best = new RaycastHit2D();
			float best_t = float.MaxValue;
			foreach (BoxCollider2D box in Engine.objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<BoxCollider2D>()))
			{
				if (!box.enabled) continue;
				Transform t = box.transform;
				Quaternion inv = Quaternion.Inverse(t.rotation);
				Vector3 s = t.lossyScale;
				Vector3 a = inv * ((Vector3)start - t.position), b = inv * ((Vector3)end - t.position);
				a = new Vector3(a.x / s.x - box.offset.x, a.y / s.y - box.offset.y);
				b = new Vector3(b.x / s.x - box.offset.x, b.y / s.y - box.offset.y);
				float t0 = 0, t1 = 1;
				if (clip(a.x, b.x - a.x, box.size.x / 2, ref t0, ref t1) && clip(a.y, b.y - a.y, box.size.y / 2, ref t0, ref t1) && t0 < best_t)
				{
					best_t = t0;
					best.collider = box;
				}
			}
			return best;
		}

		static bool clip(float p, float d, float half, ref float t0, ref float t1)
		{
			if (d == 0) return Math.Abs(p) <= half;
			float ta = (-half - p) / d, tb = (half - p) / d;
			if (ta > tb) { float x = ta; ta = tb; tb = x; }
			t0 = Math.Max(t0, ta);
			t1 = Math.Min(t1, tb);
			return t0 <= t1;
		}
	}

	public enum KeyCode { Escape }

	public struct Touch { public Vector2 position; }

	public static class Input
	{
		/// <summary>Set by the host for each frame.</summary>
		public static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> keys_up = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// The button number is ignored, so any touch counts as any button held, unlike Unity,
		/// which tells the buttons apart.
		/// </summary>
		public static bool GetMouseButton(int button) { return touches.Length > 0; }
		public static Vector3 mousePosition { get { return touches.Length > 0 ? touches[0].position : Vector2.zero; } }
		public static bool GetKeyUp(KeyCode key) { return keys_up.Contains(key); }
		/// <summary>The host releases a key: GetKeyUp answers true during the next frame.</summary>
		public static void ReleaseKey(KeyCode key) { keys_up.Add(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// These stay fixed unless the host changes them, unlike Unity, which reports the real
		/// screen size.
		/// </summary>
		public static int width = 1080, height = 1920;
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("Vibrate"); }
	}

	/// <summary>Saves in memory; kept in a file when the host names one.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			prefs.Clear();
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')))
					prefs[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
		}
		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
		/// <summary>
		/// The file is forgotten, not emptied, so what it holds stays on disk, unlike Unity, which
		/// erases the stored keys.
		/// </summary>
		public static void DeleteAll() { prefs.Clear(); file = null; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public struct AnimatorStateInfo { public float normalizedTime; }

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>The state last played, its start time, and the parameters last set.</summary>
		public string state;
		public float normalizedTime;
		[NonSerialized] public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; this.normalizedTime = normalizedTime; }
		/// <summary>
		/// Returns the time given to Play, which never advances here, unlike Unity, where it grows
		/// as the state plays.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { normalizedTime = normalizedTime }; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1, panStereo;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Console.WriteLine("Audio: " + name + " plays"); }
		public void Stop() { isPlaying = false; Console.WriteLine("Audio: " + name + " stops"); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("Audio: " + name + " plays " + clip.name); }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Gives a shader for any name, unlike Unity, which returns null when no shader has that
		/// name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startRotation;
		public int emitted;
		public void Emit(int count) { emitted += count; }
	}

	/// <summary>Hands each call on to the active platform, which the game activates.</summary>
	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}
