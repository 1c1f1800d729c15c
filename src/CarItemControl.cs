using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>
/// Fills one of the garage's item scrollers with the current car's items as CarItemsView cells.
/// </summary>
public abstract class CarItemControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public EnhancedScroller scroller;

	public CarItemsView cellPrefab;

	public Garage garage;

	private List<GDEItemData> items = new List<GDEItemData>();

	protected abstract CarItemsView.ItemType Type { get; }

	protected abstract List<GDEItemData> CarItems ();

	protected abstract int NowItemNumber ();

	/// <summary>
	/// carChanged true (or nothing loaded yet): load the current car's items and centre its current
	/// one. False: only the shown cells read their item again (lock state after a buy), keeping the
	/// cells and the scroll position, since an open unlock window may target one of them.
	/// </summary>
	public void FreshView(bool carChanged)
	{
		if (carChanged || scroller.Delegate != (IEnhancedScrollerDelegate)this)
		{
			items = CarItems();
			scroller.Delegate = this;
			scroller.ReloadData();
			JumpTo(NowItemNumber());
			return;
		}
		for (int i = 0; i < scroller.activeCellViews.Count; i++)
		{
			CarItemsView cell = (CarItemsView)scroller.activeCellViews[i];
			cell.LoadData(cell._data);
		}
	}

	public void JumpTo(int index)
	{
		scroller.JumpToDataIndex(index);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return items.Count;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		CarItemsView cell = (CarItemsView)scroller.GetCellView(cellPrefab);
		cell.name = items[dataIndex].Key;
		cell.type = Type;
		cell.LoadData(items[dataIndex]);
		return cell;
	}
}
