using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Fills the garage's wheel scroller with the current car's wheel_list.
/// </summary>
public class WheelItemControl : CarItemControl
{
	protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.wheel; } }

	protected override List<GDEItemData> CarItems ()
	{
		return garage.GetNowCar().wheel_list;
	}

	protected override int NowItemNumber ()
	{
		return garage.GetNowWheelNumber();
	}
}
