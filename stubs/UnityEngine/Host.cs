// Stand-in for the Unity engine (not Unity): the host's part. It registers and loads scenes, runs frames,
// delivers the table's collisions and the application's pause and quit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		// a scene is code that creates its objects
		public static void Register(string name, Action build)
		{
			scenes[name] = build;
		}

		// all but the objects kept by DontDestroyOnLoad go; the new scene's scripts wake once all its objects are there
		public static void Load(string name)
		{
			Application.loadingLevel = null;
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.transform.parent == null && !Engine.kept.Contains(go))
					Engine.DestroyNow(go);
			int first = Engine.objects.Count;
			Engine.loading = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				Engine.loading = false;
			}
			foreach (GameObject go in Engine.objects.Skip(first).ToArray())
				if (go.transform.parent == null && go.activeSelf)
					go.Changed(true);
		}

		// every object, active or not, prefabs too
		public static IEnumerable<GameObject> Objects
		{
			get { return Engine.objects.ToArray(); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static void Run(float seconds, float frameLength = 1.0f / 30.0f)
		{
			for (float t = 0; t < seconds - frameLength / 2; t += frameLength)
				Engine.Frame(frameLength);
		}

		public static void Collide(GameObject a, GameObject b)
		{
			a.SendMessage("OnCollisionEnter", new Collision(b));
			b.SendMessage("OnCollisionEnter", new Collision(a));
			Engine.EndOfFrame();
		}

		public static void Pause(bool paused)
		{
			Send("OnApplicationPause", paused);
		}

		// the application ends: every object goes and time starts again
		public static void Quit()
		{
			Send("OnApplicationQuit", null);
			Engine.kept.Clear();
			Application.loadingLevel = null;
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.transform.parent == null)
					Engine.DestroyNow(go);
			Engine.destroys.Clear();
			Time.time = 0;
		}

		static void Send(string message, object value)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					go.SendMessage(message, value);
		}
	}
}
