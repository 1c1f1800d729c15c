/*
 * Opens a fixed social-media page in the browser when the pointer is released on this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FaceBookButton : MonoBehaviour,IPointerUpHandler {

    public void OnPointerUp(PointerEventData eventData)
    {
        Application.OpenURL("https://www.facebook.com/ExamplePage");
    }
}
