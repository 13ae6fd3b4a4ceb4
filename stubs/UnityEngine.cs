// Stand-in for the Unity engine and the platform's sign-in service, not rebuilt: it runs the scripts, and
// what would show is printed. With no renderer, the screen reads as blank and EncodeToPNG returns its bytes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public static List<GameObject> All = new List<GameObject>();
		public string name;
		/// <summary>
		/// This is a writable field here; in Unity, activeSelf is read-only and only SetActive
		/// changes it.
		/// </summary>
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			All.Add(this);
		}

		public static GameObject Find(string name)
		{
			return All.Find(o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Only sets the flag and prints; Unity's SetActive also calls OnEnable or OnDisable on the
		/// object's enabled behaviours.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Debug.Log(name + (value ? " shown" : " hidden"));
		}

		/// <summary>
		/// Calls no Awake here, unlike Unity on an active object; this stub only runs Awake and
		/// Start through LoadLevel's broadcasts.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Animation animation
		{
			get { return gameObject.animation; }
		}

		public static void Destroy(Texture2D texture)
		{
		}
	}

	public class MonoBehaviour : Component
	{
		internal static Dictionary<IEnumerator, int> waiting = new Dictionary<IEnumerator, int>();
		static int frame;
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// OnEnable runs on every set to true, even when already enabled, and setting false
			// calls no OnDisable; Unity calls each only on a change.
			set
			{
				isEnabled = value;
				if(value)
				{
					Call("OnEnable");
				}
			}
		}

		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(method != null)
			{
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
				if(result is IEnumerator routine)
				{
					StartCoroutine(routine);
				}
			}
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Resume(routine);
		}

		static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				waiting[routine] = frame + (routine.Current is WaitForSeconds wait ? (int)Math.Round(wait.seconds * 10) : 0);
			}
		}

		public void StartCoroutine(string methodName)
		{
			Call(methodName);
		}

		/// <summary>
		/// Empty here, so the coroutine keeps running, unlike Unity, which stops it.
		/// </summary>
		public void StopCoroutine(string methodName)
		{
		}

		internal static void Broadcast(string methodName)
		{
			foreach(MonoBehaviour behaviour in GameObject.All.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList())
			{
				behaviour.Call(methodName);
			}
		}

		// One second is ten frames of 0.1 s.
		public static void RunSecond()
		{
			for(int i = 0; i < 10; i++)
			{
				frame++;
				Broadcast("Update");
				foreach(IEnumerator routine in waiting.Keys.ToList())
				{
					if(waiting[routine] <= frame)
					{
						waiting.Remove(routine);
						Resume(routine);
					}
				}
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Component, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public void Play(string clip)
		{
			if(!states.Exists(s => s.name == clip))
			{
				states.Add(new AnimationState { name = clip });
			}
			Debug.Log(gameObject.name + " plays " + clip);
		}

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Debug.Log("sound " + gameObject.name);
		}
	}

	public class GUIText : Component
	{
		public string text
		{
			set { Debug.Log(gameObject.name + ": " + value); }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		/// <summary>
		/// A missing key throws here, whereas Unity returns 0.
		/// </summary>
		public static int GetInt(string key)
		{
			return values[key];
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static Action[] levels;

		public static void LoadLevel(int level)
		{
			Debug.Log("level " + level);
			GameObject.All.Clear();
			MonoBehaviour.waiting.Clear();
			levels[level]();
			MonoBehaviour.Broadcast("Awake");
			MonoBehaviour.Broadcast("Start");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("leaderboard");
		}
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
	}

	public class Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D
	{
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels(Rect source, int x, int y)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			return pixels;
		}
	}

	public class WWWForm
	{
		public Dictionary<string, object> fields = new Dictionary<string, object>();

		public void AddField(string field, string value)
		{
			fields[field] = value;
		}

		public void AddBinaryData(string field, byte[] data, string fileName)
		{
			fields[field] = data;
		}
	}
}
