/*
 * Shows one paint or wheel choice in a scrolling list and handles buying it. LoadData stores the
 * item and draws it locked or unlocked. OnClick then either applies an unlocked item by posting
 * ChangeColor or ChangeWheel, or opens a prompt that offers a cash buy through BuyYes or an ad
 * unlock through SuccedWatchADs. Both unlock paths set isunlcok, redraw the cell and apply the
 * item.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using EnhancedUI.EnhancedScroller;

public class CarItemsView : EnhancedScrollerCellView
{
	public enum ItemType
	{
		wheel,
		paint
	}

	public Image paintColor;

	public Image button;

	public Image carlock;

	public Text needmoney;

	public GameDataEditor.GDEItemData _data;

	/// <summary>
	/// Chooses which notification ChangeData posts and how the icon is drawn; Garage sets it before
	/// calling OnClick.
	/// </summary>
	public ItemType type;

	public Image[] selectedFrame;

	public Image[] unSelectFrame;

	public void ToggleSelectFlag(bool isSelected)
	{
		for (var i = 0; i < selectedFrame.Length; i++)
		{
			selectedFrame[i].enabled = isSelected;
		}
		for (var i = 0; i < unSelectFrame.Length; i++)
		{
			unSelectFrame[i].enabled = !isSelected;
		}
	}

	private void Start()
	{
	}

	public void LoadData(GameDataEditor.GDEItemData ndata)
	{
		_data = ndata;
		if (_data.isunlcok)
		{
			SetUnLock();
		}
		else
		{
			SetLock();
		}
	}

	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");

		if (_data.isunlcok)
		{
			ChangeData();
		}
		else
		{
			if (type == ItemType.paint)
			{
				// The strings name this class's BuyYes and SuccedWatchADs handlers, and
				// _data.money is the price shown.
				InfoWindowsCtrl.AddInfo(base.gameObject, "Do you wanna unlock this PAINT?", "BuyYes", false, "", true, _data.money, "SuccedWatchADs");
			}
			if (type == ItemType.wheel)
			{
				InfoWindowsCtrl.AddInfo(base.gameObject, "Do you wanna unlock this TYRE?", "BuyYes", false, "", true, _data.money, "SuccedWatchADs");
			}
		}
	}

	private void SuccedWatchADs()
	{
		_data.isunlcok = true;
		SetUnLock();
		ChangeData();
		MasterAudio.PlaySound("Buy");
	}

	private void ChangeData()
	{
		if (type == ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
		}
		if (type == ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
		}
	}

	private void BuyYes()
	{
		// Buys only when the balance covers the price; otherwise nothing is deducted and a prompt
		// naming GoShop appears.
		if (Main.Sington().GetUserData().money >= _data.money)
		{
			Main.Sington().GetUserData().money -= _data.money;
			_data.isunlcok = true;
			GoogleAnalyticsV4.instance.LogEvent("BuyItem", _data.Key, "money", 0L);
			SetUnLock();
			ChangeData();
			MasterAudio.PlaySound("Buy");
		}
		else
		{
			InfoWindowsCtrl.AddInfo(base.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop");
		}
	}

	private void GoShop()
	{
		ChangeScene.StartChange("Shop", 2f);
	}

	private void SetLock()
	{
		// Locked items are drawn at half brightness but fully opaque, so a paint color of (1, 0.6,
		// 0.2, 1) becomes (0.5, 0.3, 0.1, 1).
		Color color = _data.paintcolor * 0.5f;
		if (type == ItemType.paint)
		{
			color.a = 1f;
			paintColor.color = color;
		}
		if (type == ItemType.wheel)
		{
			color = Color.white * 0.5f;
			color.a = 1f;
			paintColor.sprite = Resources.Load<Sprite>("Icon/" + _data.icon);
			paintColor.SetNativeSize();
		}
		color = Color.white * 0.5f;
		color.a = 1f;
		button.color = color;
		carlock.gameObject.SetActive(true);
		needmoney.text = string.Empty + _data.money;
		// Unselected frames stay hidden while the item is locked; SetUnLock turns them back on.
		for (var i = 0; i < unSelectFrame.Length; i++)
		{
			unSelectFrame[i].enabled = false;
		}
	}

	private void SetUnLock()
	{
		paintColor.color = _data.paintcolor;
		// Wheels show their icon sprite in white instead of a paint color.
		if (type == ItemType.wheel)
		{
			paintColor.sprite = Resources.Load<Sprite>("Icon/" + _data.icon);
			paintColor.SetNativeSize();
			paintColor.color = Color.white;
		}
		button.color = Color.white;
		carlock.gameObject.SetActive(false);
		for (var i = 0; i < unSelectFrame.Length; i++)
		{
			unSelectFrame[i].enabled = true;
		}
	}
}
