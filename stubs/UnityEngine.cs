// Stand-in for the Unity engine (UnityEngine), a host program that is not rebuilt here. It holds
// only the members that the menus call, and Engine, the host's side: frames, time and the keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0.0f, 0.0f, 0.0f); } }

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2})", x, y, z);
		}
	}

	public class GameObject
	{
		public string name;
		bool m_Active = true;
		readonly List<Component> m_Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public bool activeSelf { get { return m_Active; } }

		// An object inside a hidden one does not show.
		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only sets the flag; no OnEnable or OnDisable is called, unlike Unity.
			m_Active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.s_Behaviours.Add(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in m_Components)
			{
				if (component is T)
				{
					return component as T;
				}
			}
			return null;
		}

		// Calls the named method, public or not, on each script of this object, as the engine does.
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no script defines is skipped silently here, where Unity's
			// SendMessage by default logs an error that it has no receiver.
			foreach (Component component in m_Components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Call((MonoBehaviour)component, methodName, value);
				}
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { m_Routine = routine };
			Engine.Step(coroutine);
			if (!coroutine.m_Done)
			{
				Engine.s_Coroutines.Add(coroutine);
			}
			return coroutine;
		}
	}

	public class Coroutine
	{
		internal IEnumerator m_Routine;
		internal bool m_Done;
		internal Coroutine m_WaitFor;
		internal float m_WaitUntil;
	}

	public class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.s_KeysDown.Contains(key);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name)
		{
			// Only prints; unlike Unity, no scene is loaded and the current objects stay.
			Console.WriteLine("Application: load level " + name);
		}

		public static void Quit()
		{
			// Only prints and the program goes on, where Unity closes a built player.
			Console.WriteLine("Application: quit");
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// The memory available to the .NET runtime in MB, not the device's memory that Unity
		/// reports.
		/// </summary>
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	// Keeps its values in a plain file of key=value lines, so a second start sees what the first saved.
	public static class PlayerPrefs
	{
		public static string FilePath = "PlayerPrefs.txt";
		internal static Dictionary<string, string> s_Values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, string>();
					foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
					{
						int split = line.IndexOf('=');
						if (split > 0)
						{
							s_Values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
				return s_Values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int result;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			// Prints the clip's name instead of playing it.
			Console.WriteLine("Audio: play " + clip.name);
		}
	}

	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			// Prints and reports success at once, where Unity sends the progress to the platform's
			// social service and calls back later.
			Console.WriteLine("Social: report " + achievementID + " at " + progress + "%");
			callback(true);
		}
	}

	// The host's side of the engine, not a Unity API: the example and the tests run time with it.
	public static class Engine
	{
		public const float FRAME_TIME = 0.02f;
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<KeyCode> s_KeysDown = new List<KeyCode>();
		static float s_Time;

		// A new start: no scripts, no running routines, the saved game read again from its file.
		public static void Reset()
		{
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_KeysDown.Clear();
			PlayerPrefs.s_Values = null;
			s_Time = 0.0f;
		}

		// The key reads as pressed during the next frame.
		public static void PressKey(KeyCode key)
		{
			s_KeysDown.Add(key);
		}

		// Runs frames until that much engine time has passed: each active script's Update, then
		// each routine whose wait is over.
		public static void RunFor(float seconds)
		{
			for (float end = s_Time + seconds; s_Time < end; )
			{
				s_Time += FRAME_TIME;
				foreach (MonoBehaviour behaviour in s_Behaviours.ToArray())
				{
					if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					{
						Call(behaviour, "Update", null);
					}
				}
				s_KeysDown.Clear();
				foreach (Coroutine coroutine in s_Coroutines.ToArray())
				{
					if ((coroutine.m_WaitFor == null || coroutine.m_WaitFor.m_Done) && s_Time >= coroutine.m_WaitUntil)
					{
						Step(coroutine);
					}
				}
				s_Coroutines.RemoveAll(coroutine => coroutine.m_Done);
			}
		}

		internal static void Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		internal static void Step(Coroutine coroutine)
		{
			if (!coroutine.m_Routine.MoveNext())
			{
				coroutine.m_Done = true;
				return;
			}
			WaitForSeconds wait = coroutine.m_Routine.Current as WaitForSeconds;
			coroutine.m_WaitFor = coroutine.m_Routine.Current as Coroutine;
			coroutine.m_WaitUntil = s_Time + (wait == null ? 0.0f : wait.m_Seconds);
		}
	}
}
