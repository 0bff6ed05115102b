using UnityEngine;

/// <summary>
/// Pages through a report grid; a new setup starts at the first page.
/// </summary>
public class Slider : MonoBehaviour
{
	public int pageCount;
	public int currentPage;

	public void Setup(int pages)
	{
		pageCount = pages;
		currentPage = 0;
	}
}
