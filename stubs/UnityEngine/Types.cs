// Stand-in for the Unity engine (UnityEngine): values, plain-data components, a ground-plane ray,
// PlayerPrefs in memory, WWW, and Debug on standard output. Nothing renders, sounds or simulates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Has no components at all, unlike Unity's Quaternion, whose identity is the rotation with
		/// w = 1; here the value can only be passed along.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();
		public static float value { get { return (float)sRandom.NextDouble(); } }
		/// <summary>min included, max excluded; with min above max the draw is from max (excluded) to min.</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? sRandom.Next(min, max) : sRandom.Next(max + 1, min + 1);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Writes errors to standard output exactly as Log does, unlike Unity, which records them
		/// at error level.
		/// </summary>
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, and Save does nothing,
		/// unlike Unity, which keeps them on disk between runs.
		/// </summary>
		static Dictionary<string, object> sPrefs = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return sPrefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { sPrefs[key] = value; }
		public static string GetString(string key) { object v; return sPrefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { sPrefs[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { sPrefs.Clear(); }
	}

	public class Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>Hits the ground plane (y = 0) only; no collider is reported.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (ray.direction.y >= 0f) return false;
			hit.point = ray.origin + ray.direction * (-ray.origin.y / ray.direction.y);
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
				return cams.Length == 0 ? null : cams[0].GetComponent<Camera>();
			}
		}

		/// <summary>A straight-down ray over the ground point that the screen point maps to.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			// A tenth of a world unit per screen point.
			var ground = new Vector3((p.x - Screen.width / 2f) * 0.1f, 0f, (p.y - Screen.height / 2f) * 0.1f);
			return new Ray(ground + new Vector3(0f, 10f, 0f), new Vector3(0f, -1f, 0f));
		}
	}

	public class Collider : Behaviour { }
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collision(Collider collider) { this.collider = collider; }
	}
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { RGB24 }
	public enum FilterMode { Point, Bilinear }
	public class Texture2D : Texture
	{
		public int anisoLevel;
		public FilterMode filterMode;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Drops the format and mipmap arguments, unlike Unity, which uses them to lay out the
		/// texture.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		/// <summary>
		/// Ignores the rect and pivot, unlike Unity, whose sprite covers only that rect of the
		/// texture.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}
	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class AudioClip : Object { }
	public static class AudioListener
	{
		public static float volume = 1f;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		/// <summary>Prints the clip that would be heard.</summary>
		public void Play()
		{
			if (clip != null && !mute && AudioListener.volume > 0f) Console.WriteLine("Sound: " + clip.name);
		}
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }
	public enum TextAlignment { Left, Center, Right }
	public class GUIStyleState
	{
		public Color textColor;
	}
	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>A screen element placed by its transform's x and y as fractions of the screen.</summary>
	public class GUIElement : Behaviour
	{
		public Color color = Color.white;

		/// <summary>True within 30 screen points of the element's place.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return Math.Abs(screenPosition.x - p.x * Screen.width) <= 30f && Math.Abs(screenPosition.y - p.y * Screen.height) <= 30f;
		}
	}
	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public TextAnchor anchor;
		public TextAlignment alignment;
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
	}

	public class WaitForSeconds
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	/// <summary>An HTTP GET (through the machine's proxy setting) or a file:// read, done when made.</summary>
	public class WWW
	{
		static HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string error;
		public byte[] bytes = new byte[0];
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				if (uri.IsFile) bytes = File.ReadAllBytes(uri.LocalPath);
				else
				{
					HttpResponseMessage r = sClient.GetAsync(uri).GetAwaiter().GetResult();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
					else bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		/// <summary>Takes the size of a PNG image; the pixels are not kept.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length < 24) return;
			tex.width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
			tex.height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	/// <summary>A button whose click the host's touch reaches; onClick is set in the page, as in the editor.</summary>
	public class Button : GUIElement
	{
		public Action onClick;
	}
}
