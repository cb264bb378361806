// Stand-in for the part that Unity plays around the scripts: loading a level's scene, running
// Main, Start and the frames, and delivering taps and drags as its event system does. No scene
// file is read: every public field gets a fresh object named after it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandIn
{
	public class Scene<T> where T : MonoBehaviour, new()
	{
		const float frameTime = 1f / 60;
		public readonly T level;
		readonly MethodInfo update = typeof(T).GetMethod("Update");
		int placed;

		public bool quit { get { return Application.quit; } }
		float time { get { return MonoBehaviour.time; } }

		/// <summary>
		/// Loads the level: arrays get the sizes named in arrays (none otherwise), and the fields
		/// named in hidden start as the scene holds them before a step shows them: a GameObject
		/// switched off, anything else hidden and shut to taps. The success panel explode starts
		/// hidden.
		/// </summary>
		public Scene(string[] hidden, params (string field, int size)[] arrays)
		{
			GameObject.scene.Clear();
			MonoBehaviour.waiting.Clear();
			MonoBehaviour.time = 0;
			Application.quit = false;
			Hide(Make("explode").GetComponent<CanvasGroup>());
			level = new GameObject(typeof(T).Name).AddComponent<T>();
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				bool hide = Array.IndexOf(hidden, field.Name) >= 0;
				if (field.FieldType.IsArray)
				{
					int size = Array.Find(arrays, a => a.field == field.Name).size;
					Array array = Array.CreateInstance(field.FieldType.GetElementType(), size);
					for (int i = 0; i < size; i++)
						array.SetValue(Fill(field.FieldType.GetElementType(), field.Name + "[" + i + "]", hide), i);
					field.SetValue(level, array);
				}
				else if (field.FieldType.IsClass) field.SetValue(level, Fill(field.FieldType, field.Name, hide));
			}
			typeof(T).GetMethod("Main")?.Invoke(level, null);
			typeof(T).GetMethod("Start")?.Invoke(level, null);
		}

		object Fill(Type type, string name, bool hide)
		{
			if (type == typeof(Vector3)) return new Vector3();
			if (type == typeof(Sprite)) return new Sprite { name = name };
			GameObject obj = Make(name);
			if (hide && type == typeof(GameObject)) obj.SetActive(false);
			else if (hide) Hide(obj.GetComponent<CanvasGroup>());
			if (type == typeof(GameObject)) return obj;
			return obj.GetComponent(type);
		}

		GameObject Make(string name)
		{
			// Each object gets its own place, so that none overlaps another until a drag moves it.
			GameObject obj = new GameObject(name);
			obj.transform.position = new Vector3(200 * placed++, 0, 0);
			((RectTransform)obj.transform).sizeDelta = new Vector2(100, 100);
			obj.AddComponent<CanvasGroup>();
			obj.AddComponent<AudioSource>();
			obj.AddComponent<Image>();
			obj.AddComponent<Animator>();
			return obj;
		}

		static void Hide(CanvasGroup group)
		{
			group.alpha = 0;
			group.interactable = false;
			group.blocksRaycasts = false;
		}

		/// <summary>
		/// One frame: the clock moves on, Update runs, then the coroutines whose wait is over.
		/// </summary>
		public void Frame()
		{
			if (quit) return;
			MonoBehaviour.time += frameTime;
			update?.Invoke(level, null);
			MonoBehaviour.ResumeDue();
		}

		public void Wait(float seconds)
		{
			for (float end = time + seconds; time < end && !quit;) Frame();
		}

		public void Press(KeyCode key)
		{
			Input.down = key;
			Frame();
			Input.down = null;
		}

		/// <summary>
		/// A tap reaches its object only while the object's CanvasGroup is interactable and blocks
		/// raycasts; the answer says whether it did.
		/// </summary>
		public bool Tap(Transform target, Action method)
		{
			if (!Reaches(target)) return false;
			method();
			return true;
		}

		/// <summary>
		/// Drags the piece to a place, as a tap reaches it: begin (if any) when the drag starts, drop
		/// when it is let go.
		/// </summary>
		public bool Drag(Transform piece, Vector3 to, Action begin, Action drop)
		{
			if (!Reaches(piece)) return false;
			begin?.Invoke();
			piece.position = to;
			drop();
			return true;
		}

		static bool Reaches(Transform obj)
		{
			CanvasGroup group = obj.GetComponent<CanvasGroup>();
			return group.interactable && group.blocksRaycasts;
		}
	}
}
