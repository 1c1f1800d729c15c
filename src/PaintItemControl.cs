using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Fills the garage's paint scroller with the current car's paint_list.
/// </summary>
public class PaintItemControl : CarItemControl
{
	protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.paint; } }

	protected override List<GDEItemData> CarItems ()
	{
		return garage.GetNowCar().paint_list;
	}

	protected override int NowItemNumber ()
	{
		return garage.GetNowPaintNumber();
	}
}
