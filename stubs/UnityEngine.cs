// Stand-in for the Unity engine, which runs only inside Unity: just the members that src/ calls,
// doing what the scripts rely on, so that the level scripts build and run here. Unity itself is not
// rebuilt: nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class GameObject
	{
		// Every object of the loaded scene, for Find.
		internal static readonly List<GameObject> scene = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string name;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		// Objects here have no parent, so the local position is the position.
		public Vector3 localPosition { get { return position; } }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class CanvasGroup : Behaviour
	{
		float _alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;

		public float alpha
		{
			get { return _alpha; }
			set { _alpha = Math.Clamp(value, 0, 1); }
		}
	}

	public class AudioSource : Behaviour
	{
		// No sound is played here.
		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	public class Animator : Behaviour
	{
		// Stand-in only: the state last played, as the screen would show it.
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class Sprite
	{
		public string name;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// The clock, moved by the host's frames, and the coroutines waiting on it.
		internal static float time;
		internal static readonly List<(float wake, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

		public void StartCoroutine(IEnumerator routine)
		{
			Run(routine);
		}

		static void Run(IEnumerator routine)
		{
			if (routine.MoveNext()) waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, routine));
		}

		internal static void ResumeDue()
		{
			List<(float wake, IEnumerator routine)> due = waiting.FindAll(w => w.wake <= time);
			waiting.RemoveAll(w => w.wake <= time);
			foreach (var w in due) Run(w.routine);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// The key the host holds down for the current frame.
		internal static KeyCode? down;

		public static bool GetKeyDown(KeyCode key)
		{
			return down == key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		internal static bool quit;

		public static void Quit()
		{
			quit = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

// Nothing in src/ calls into it: the class exists so that the scripts' using lines compile.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
