using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A horizontal menu with one page per child of content; a swipe moves one page in its direction
/// and the content slides to the current page.
/// </summary>
public class Menu_Horizontal_Rect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public RectTransform content;
	public float slide_speed = 10;
	public int _currentScreen;
	public bool isdragging;

	float drag_start_x;
	RectTransform rect_transform;

	void Awake()
	{
		rect_transform = GetComponent<RectTransform>();
	}

	public void Set_Custom_Screen(int screen)
	{
		_currentScreen = Mathf.Clamp(screen, 0, content.childCount - 1);
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		isdragging = true;
		drag_start_x = eventData.position.x;
	}

	public void OnDrag(PointerEventData eventData)
	{
		content.anchoredPosition += new Vector2(eventData.delta.x, 0);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		isdragging = false;
		// A swipe to the left brings the next page.
		Set_Custom_Screen(_currentScreen + (eventData.position.x < drag_start_x ? 1 : -1));
	}

	void Update()
	{
		if(!isdragging)
		{
			float page_width = rect_transform.sizeDelta.x;
			content.anchoredPosition = Vector2.Lerp(content.anchoredPosition, new Vector2(-_currentScreen * page_width, content.anchoredPosition.y), Time.unscaledDeltaTime * slide_speed);
		}
	}
}
