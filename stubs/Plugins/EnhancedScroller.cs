// Replacement for EnhancedScroller (EnhancedUI): a looping window of seven recycled cell views around the centred data index; the host ends drags.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public class EnhancedScrollerCellView : MonoBehaviour
	{
		public int dataIndex;
		public int cellIndex;
		public virtual void RefreshCellView() { }
	}

	public class EnhancedScroller : MonoBehaviour
	{
		public IEnhancedScrollerDelegate Delegate;
		// [k] shows data index (centre + k - 3) mod count; [3] is the centred one.
		public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
		public event Action<int> DragEndEvent;

		int centre;
		readonly List<EnhancedScrollerCellView> cells = new List<EnhancedScrollerCellView>();
		readonly List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

		// An inactive cell made from the same prefab, else a new one under the scroller.
		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			for (int i = 0; i < cells.Count; i++) {
				if (ReferenceEquals(prefabs[i], cellPrefab) && cells[i] != null && !cells[i].gameObject.activeSelf) {
					cells[i].gameObject.SetActive(true);
					return cells[i];
				}
			}
			EnhancedScrollerCellView cell = Instantiate(cellPrefab) as EnhancedScrollerCellView;
			cell.transform.SetParent(transform, false);
			cell.gameObject.SetActive(true);
			cells.Add(cell);
			prefabs.Add(cellPrefab);
			return cell;
		}

		public void ReloadData()
		{
			JumpToDataIndex(centre);
		}

		public void JumpToDataIndex(int dataIndex)
		{
			foreach (EnhancedScrollerCellView cell in activeCellViews)
				if (cell != null) cell.gameObject.SetActive(false);
			activeCellViews.Clear();
			int count = Delegate == null ? 0 : Delegate.GetNumberOfCells(this);
			centre = dataIndex >= 0 && dataIndex < count ? dataIndex : 0;
			for (int k = 0; k < 7 && count > 0; k++) {
				int d = ((centre + k - 3) % count + count) % count;
				EnhancedScrollerCellView cell = Delegate.GetCellView(this, d, k);
				cell.dataIndex = d;
				cell.cellIndex = k;
				activeCellViews.Add(cell);
			}
		}

		public void RefreshActive()
		{
			foreach (EnhancedScrollerCellView cell in activeCellViews) cell.RefreshCellView();
		}

		// The host's part: a drag ends on this data index.
		public void EndDrag(int dataIndex)
		{
			JumpToDataIndex(dataIndex);
			if (DragEndEvent != null) DragEndEvent(dataIndex);
		}
	}
}
