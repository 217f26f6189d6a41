// Stand-in for the Unity engine (not Unity): settings, log, application, camera, physics, sound, pictures and UI,
// with only the members that the game's scripts call. Sound and pictures are names: nothing is played or drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// kept in PlayerPrefs.txt in the save folder, one key=value a line, as the engine keeps them between runs
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int equals = line.IndexOf('=');
					if (equals > 0)
						values[line.Substring(0, equals)] = line.Substring(equals + 1);
				}
			return values;
		}

		/// <summary>
		/// Every Set rereads and rewrites the whole file at once, whereas Unity keeps changes in
		/// memory and writes them on Save or at quit.
		/// </summary>
		static void Write(string key, string value)
		{
			Dictionary<string, string> values = Read();
			values[key] = value;
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int result;
			return Read().TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}

		public static void DeleteAll()
		{
			File.WriteAllText(FilePath, "");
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
			// Prints just like Log, while Unity marks the message as an error in its log.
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
			// Only prints the address, where Unity opens it in a browser.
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

		/// <summary>
		/// The position is ignored and nothing plays; Unity plays the clip at that point in the
		/// scene.
		/// </summary>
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
