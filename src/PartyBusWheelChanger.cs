/*
 * Replaces the wheel model under this transform with the prefab at "Wheel/" plus the item's
 * resouce name. It reuses the existing model when its name already matches.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBusWheelChanger : MonoBehaviour
{

    public GDEItemData wheelData;
    public GameObject currentWheel;
    public GameObject wheelPrefab;

    public void UpdateWheel(GDEItemData data)
    {
       wheelData = data;
        //如果名稱相同不需要替換輪胎的GameObject
        if (currentWheel != null && currentWheel.name  == wheelData.resouce)
        {
            return;
        }
        wheelPrefab = Resources.Load<GameObject>("Wheel/" + wheelData.resouce);
        // If no prefab is found, the old model stays, but wheelData already points to the new
        // item.
        if (wheelPrefab != null)
        {
		
            //delete old wheel first
            if (currentWheel == null)
            {
                // Before the first swap there is no tracked wheel, so the first child is removed
                // in its place.
                if (transform.childCount > 0)
                {
                    Destroy(transform.GetChild(0).gameObject);
                }                
            }
            else 
            {
                Destroy(currentWheel);
            }              
            currentWheel = Instantiate(wheelPrefab, transform.position, transform.rotation);
            currentWheel.transform.parent = transform;
            // Parenting can change the scale, so the prefab's own local scale is set again.
            currentWheel.transform.localScale = wheelPrefab.transform.localScale;
            currentWheel.name = wheelPrefab.name;
        }
    }
}
