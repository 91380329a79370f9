// A stand-in for the Unity engine, which can't be had here: the members the game's scripts call, each doing its
// plain work, so that the scripts build and run on .NET. The host (example/Program.cs) loads the level and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// This is only a null test. In Unity a destroyed object also converts to false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		public static Object Instantiate(Object original) => Instantiate(original, Vector3.zero, Quaternion.identity);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Makes an empty, active object with only a Transform; the original's components and
			// active state are not copied. Unity clones the whole object with its components.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded level.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public static GameObject Find(string name) => scene.Find(g => g.active && g.name == name);

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				// GetMethod finds only public methods. Unity's SendMessage also reaches private
				// ones, and by default it logs an error when nothing receives the message; here a
				// missing method is silently skipped.
				var m = c.GetType().GetMethod(method);
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => (AudioSource)GetComponent("AudioSource");
		public GUITexture guiTexture => (GUITexture)GetComponent("GUITexture");

		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Unity's order: about z first, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360, s = Math.Sin(half);
			return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
	}

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class Font : Object { }

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		// The inset is in pixels from the element's position, which is a fraction of the screen.
		public bool HitTest(Vector2 screenPoint)
		{
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return r.Contains(screenPoint);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// Only a flag changes and no sound plays, unlike Unity. PlayOneShot just logs the clip's
		/// name.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip?.name);
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float suspensionDistance, radius, steerAngle, rpm;
		// The sideways slip that the physics would compute; the host sets it.
		public float sidewaysSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (!Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ground, suspensionDistance + radius))
				return false;
			hit.point = ground.point;
			hit.sidewaysSlip = sidewaysSlip;
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// The only ground there is: the plane y = 0.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float along = -origin.y / direction.y;
			if (!(along >= 0 && along <= distance))
				return false;
			hit.point = origin + direction * along;
			return true;
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool isLoadingLevel;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		/// <summary>
		/// Loads nothing itself; it sets the flag that the host checks after the frame. Unity
		/// replaces the scene.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			loadedLevel = index;
			isLoadingLevel = true;
		}
	}

	// Kept as key=value lines in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim())
			: new Dictionary<string, string>();

		public static int GetInt(string key) => (int)GetFloat(key);
		public static float GetFloat(string key) => Prefs.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Set(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		static void Save() => System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value));
	}
}
