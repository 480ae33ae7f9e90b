// Stand-in for Unity's UI, events and drag interfaces: plain holders and callbacks; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		[NonSerialized] List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		[NonSerialized] List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position, delta;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }
	public class CanvasGroup : Component { public float alpha = 1; public bool blocksRaycasts = true; }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour { public Color color = Color.white; }

	public class Text : Graphic
	{
		public string text = "";
		public int resizeTextMaxSize = 40;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		/// <summary>
		/// fillAmount is a plain field here; Unity's Image clamps it to 0..1 when set.
		/// </summary>
		public float fillAmount = 1;
	}

	public class Selectable : Behaviour { }

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Selectable
	{
		bool _isOn;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		/// <summary>A change fires onValueChanged; setting the same value does not.</summary>
		public bool isOn
		{
			get { return _isOn; }
			set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); }
		}
	}

	/// <summary>
	/// value is a plain field here; Unity's Slider clamps it to its range and fires onValueChanged
	/// when it is set.
	/// </summary>
	public class Slider : Selectable { public float value; }
	public class VerticalLayoutGroup : Behaviour { }
	public class ContentSizeFitter : Behaviour { }
	public class ToggleGroup : Behaviour { }
}
