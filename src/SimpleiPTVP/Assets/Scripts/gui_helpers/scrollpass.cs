/*
 * Passes every drag and scroll event this UI element receives straight on to the ScrollRect in
 * MainScroll, so that scroll view still moves while the pointer is over this element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class scrollpass : MonoBehaviour, IDragHandler, IBeginDragHandler , IEndDragHandler, IScrollHandler {
	
	/// <summary>
	/// Must be set before any event arrives, since each handler calls it with no null check.
	/// </summary>
	public ScrollRect MainScroll;

	public void OnBeginDrag(PointerEventData eventData)
	{
		MainScroll.OnBeginDrag (eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		MainScroll.OnDrag (eventData);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		MainScroll.OnEndDrag (eventData);
	}

	public void OnScroll(PointerEventData data)
	{
		MainScroll.OnScroll (data);
	}
}
