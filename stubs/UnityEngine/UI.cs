// Stand-in for Unity's UI, events, scene management and TextMeshPro (not Unity), made simple:
// components that hold what is shown (nothing is drawn here), UnityEvent, and scene loading through
// the builders the host registers with StandIn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public string sortingLayerName = "Default";
		internal override bool usesRect { get { return true; } }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		internal override bool usesRect { get { return true; } }
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public FontStyle fontStyle;
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		/// <summary>
		/// Any float is kept here, while Unity's Image clamps fillAmount to 0..1.
		/// </summary>
		public float fillAmount = 1f;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// A plain field here, while Unity's Slider clamps value to minValue..maxValue.
		/// </summary>
		public float value;
		internal override bool usesRect { get { return true; } }
	}

	public struct ColorBlock
	{
		public Color disabledColor;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f) };
		public UnityEvent onClick = new UnityEvent();
		internal override bool usesRect { get { return true; } }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		internal readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray()) call();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		// The scene changes at the end of the frame.
		public static void LoadScene(string sceneName) { StandIn.pendingScene = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = StandIn.activeScene }; }
	}
}

namespace TMPro
{
	/// <summary>
	/// Has no members in this stub, unlike TextMesh Pro's class, which has text and font
	/// properties.
	/// </summary>
	public class TextMeshProUGUI : UnityEngine.UI.Graphic { }
}
