// Stand-in for the Unity engine (not Unity itself): UI, events and scene loading, with only the
// members that the game calls.
using System;

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	/// <summary>The host runs onClick for a click while the button is interactable and active.</summary>
	public class Button : Component
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Slider : Component
	{
		public float minValue = 0, maxValue = 1;
		float current;

		public float value
		{
			get => current;
			set => current = Math.Clamp(value, minValue, maxValue);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene, registered in Engine.scenes, replaces every object at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
	}
}
