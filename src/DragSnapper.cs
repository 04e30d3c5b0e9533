using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Snaps the scroll to the nearest of itemCount evenly spaced positions when a drag ends.
/// </summary>
public class DragSnapper : MonoBehaviour, IEndDragHandler {

	public ScrollRect scroll;
	public int itemCount;

	public void StartPosition()
	{
		scroll.horizontalNormalizedPosition = 0f;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (itemCount < 2)
		{
			StartPosition();
			return;
		}

		float step = 1f / (itemCount - 1);
		float item = Mathf.Round(Mathf.Clamp01(scroll.horizontalNormalizedPosition) / step);

		scroll.horizontalNormalizedPosition = item * step;
	}
}
