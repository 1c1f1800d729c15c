/*
 * Opens either the publisher page or the more-games view when the pointer is released on this UI
 * element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoreGameButton : MonoBehaviour, IPointerUpHandler
{
    public bool showPublisherPage = false;

    public void OnPointerUp(PointerEventData eventData)
    {
        if (showPublisherPage)
        {
            MoreGamesManager.GetInstance().GoToPublisherPage();
        }
        else
        {
            MoreGamesManager.GetInstance().Show();
        }
    }
}
