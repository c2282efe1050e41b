// Stand-in for Unity's UI package (UnityEngine.UI): plain components that hold what a screen shows,
// and a button that calls the listeners the scene gives it.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Color color = new Color { a = 1 };
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		private float current;
		public float maxValue = 1;

		// Held between 0 and maxValue, as the engine's slider does.
		public float value
		{
			get { return current; }
			set { current = Math.Clamp(value, 0, maxValue); }
		}
	}

	public class Button : Behaviour
	{
		public readonly UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private Action listeners;

		public void AddListener(Action call)
		{
			listeners += call;
		}

		public void Invoke()
		{
			listeners?.Invoke();
		}
	}
}
