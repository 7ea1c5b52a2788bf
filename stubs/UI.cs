// Stand-in for Unity's UI: Text, Image, Button, RectTransform, Font, Sprite and UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition, offsetMin, offsetMax, sizeDelta;
	}

	public class Font : Object { }

	/// <summary>A picture; its bounds come from the image's pixel size at 100 pixels a unit.</summary>
	public class Sprite : Object
	{
		public Bounds bounds;

		/// <summary>
		/// Unity's Sprite.Create takes a texture, rect and pivot; this one takes only a name and
		/// pixel size, makes no texture and fixes 100 pixels per unit.
		/// </summary>
		public static Sprite Create(string name, int width, int height)
		{
			return new Sprite { name = name, bounds = new Bounds(Vector3.zero, new Vector3(width / 100f, height / 100f, 0f)) };
		}

		internal static Sprite FromPng(string name, byte[] png)
		{
			return Create(name, BigEndian(png, 16), BigEndian(png, 20));
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool IsInteractable() { return interactable && isActiveAndEnabled; }
	}
}
