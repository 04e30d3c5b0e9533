using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Moves the list to the spawner's page positions with the arrows or a drag, and tells the
/// display that the page changed so it loads more.
/// </summary>
public class PageScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler {

	public delegate void DOnChangePage(int page);
	public DOnChangePage dOnChangePage;

	public ScrollRect scroll;
	public Spawner spawner;
	public int currentPage;

	float dragStartX;

	// A new spawn starts the list on its first page again.
	void Start()
	{
		spawner.dOnDoneSpawning += FirstPage;
	}

	void FirstPage()
	{
		currentPage = 0;
		scroll.horizontalNormalizedPosition = 0f;
	}

	public void NextPage()
	{
		ChangePage(currentPage + 1);
	}

	public void PreviousPage()
	{
		ChangePage(currentPage - 1);
	}

	void ChangePage(int page)
	{
		currentPage = Mathf.Clamp(page, 0, Mathf.Max((int)spawner.pages - 1, 0));

		scroll.horizontalNormalizedPosition = spawner.pagePositions[currentPage].x;

		if (dOnChangePage != null)
			dOnChangePage(currentPage);
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		dragStartX = eventData.position.x;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (eventData.position.x < dragStartX)
			NextPage();
		else if (eventData.position.x > dragStartX)
			PreviousPage();
	}
}
