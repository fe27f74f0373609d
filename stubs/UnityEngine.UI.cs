// Stand-in for Unity's UI module (UnityEngine.UI): the members the game's scripts call. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor;
		public float colorMultiplier;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void RemoveAllListeners() { listeners.Clear(); }
			public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public ColorBlock colors;
	}

	public class Text : Behaviour
	{
		public string text = "";
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
	}

	public class Image : Behaviour { }

	public class InputField : Behaviour
	{
		public string text = "";
	}
}
