// Stand-in for the Unity engine (not Unity): settings, log, application, camera, physics, sound, pictures and UI,
// with only the members that the game's scripts call. Sound and pictures are names: nothing is played or drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// kept in memory for as long as the process runs
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CoinPusher");
		internal static string loadingLevel;
		internal static AsyncOperation loadingOperation;

		// the save folder; the host may point it elsewhere
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(dataPath).FullName; }
			set { dataPath = value; }
		}

		// the scene is swapped in at the frame's end
		public static AsyncOperation LoadLevelAsync(string name)
		{
			loadingLevel = name;
			loadingOperation = new AsyncOperation();
			return loadingOperation;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[open] " + url);
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	// an orthographic camera looking down z
	public class Camera : Behaviour
	{
		public float orthographicSize = 5.0f;
		public float nearClipPlane = 0.3f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x / Screen.width - 0.5f) * width, p.y + (position.y / Screen.height - 0.5f) * height, p.z + position.z);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class Rigidbody : Component
	{
	}

	public class MeshCollider : Component
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// playing a clip prints its name
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("[sound] " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("[sound] " + clip.name);
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1.0f;
		public Sprite sprite;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0.0f, 1.0f); }
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
