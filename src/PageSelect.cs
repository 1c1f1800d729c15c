/*
 * Holds a page index and a page limit that defaults to four.
 */
using UnityEngine;

public class PageSelect : MonoBehaviour
{
	public int nowPage;

	public int maxPage = 4;
}
