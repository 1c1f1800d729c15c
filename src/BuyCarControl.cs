using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Fills the garage's car scroller: one cell a car, in Garage.cars order, centred on Garage.nowCar.
/// </summary>
public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public EnhancedScroller scroller;

	public EnhancedScrollerCellView cellPrefab;

	public Garage garage;

	public void freshData()
	{
		scroller.Delegate = this;
		scroller.ReloadData();
		scroller.JumpToDataIndex(garage.nowCar);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return garage.cars.Count;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		EnhancedScrollerCellView cell = scroller.GetCellView(cellPrefab);
		cell.name = garage.cars[dataIndex].Key;
		return cell;
	}
}
