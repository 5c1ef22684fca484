// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the members
// the scripts call, plain enough to let them run outside Unity. The host (example/) plays Unity's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		/// <summary>
		/// Unlike Unity, which runs Awake on the new component at once, this stub only attaches it;
		/// the host sends Awake itself.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public void SetActive (bool value)
		{
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling)
				SendMessage ("OnEnable");
		}

		/// <summary>
		/// If no component has the method, nothing happens here; Unity by default logs an error.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ()) {
				var method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, null);
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 eulerAngles;

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			eulerAngles.x += xAngle;
			eulerAngles.y += yAngle;
			eulerAngles.z += zAngle;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here; in Unity it is each frame's measured time.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public class AudioSource : Component
	{
		public void Play ()
		{
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Console.WriteLine ("Phone vibrates");
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}

	public class AsyncOperation
	{
		public bool isDone, allowSceneActivation;
		public float progress;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			return new AsyncOperation ();
		}

		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			return new AsyncOperation ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}
}
