/*
 * Editor context-menu helpers that collect the FirstPurchaseItem children into cashButtons and
 * then copy keys, prices, icons and header texts onto them by index. GetCashButtons should run
 * before FillInfos.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirstPurchaseFill : MonoBehaviour
{


    public List<FirstPurchaseItem> cashButtons = new List<FirstPurchaseItem>();
    public List<Sprite> cashButtonsIcons = new List<Sprite>();
    public List<string> itemsPurchaseKey = new List<string>();
    public List<float> itemsPurchasePrice = new List<float>();
    public List<string> headerInfo = new List<string>();

    [ContextMenu("GetCashButtons")]
    public void GetCashButtons()
    {
        cashButtons.Clear();
        cashButtons.AddRange(gameObject.GetComponentsInChildren<FirstPurchaseItem>());
        // Sorting by sibling index matches list order to hierarchy order, so entry i of each
        // parallel list lands on the i-th child.
        cashButtons.Sort((a, b) => a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex());
    }

    [ContextMenu("FillInfos")]
    public void FillInfos()
    {
        for (int i = 0; i < cashButtons.Count; i++)
        {
            cashButtons[i].purchaseId = itemsPurchaseKey[i];
            cashButtons[i].price = itemsPurchasePrice[i];
            // A price of 4.5 shows as "$4.50".
            cashButtons[i].priceText.text = "$" + itemsPurchasePrice[i].ToString("f2");

            cashButtons[i].icon.sprite = cashButtonsIcons[i];
            cashButtons[i].icon.SetNativeSize();
            cashButtons[i].addText.text = headerInfo[i];
        }
    }
}
