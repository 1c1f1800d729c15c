// Replacement for eeGames' Widget system: panels loaded from Resources/Widgets, shown under the manager and kept on a stack.
using System.Collections.Generic;
using UnityEngine;

namespace eeGames.Widget
{
	public enum WidgetName { DailyPanel, SettingPanel, ShopPanle, FirstPuechasePanel, FirstPuechaseTipPanel }

	public class Widget : MonoBehaviour
	{
		public WidgetName Id;

		protected virtual void Awake() { }

		// Called from a widget's OnDestroy: the manager forgets it.
		public void DestroyWidget()
		{
			if (WidgetManager.Instance != null) WidgetManager.Instance.Forget(this);
		}
	}

	public class WidgetManager : MonoBehaviour
	{
		public static WidgetManager Instance;

		readonly List<Widget> stack = new List<Widget>();
		readonly Dictionary<WidgetName, Widget> live = new Dictionary<WidgetName, Widget>();

		public int nowStackSize { get { return stack.Count; } }

		void Awake()
		{
			Instance = this;
		}

		public void Push(WidgetName name, bool animate, bool hidePrevious = false)
		{
			Widget widget = GetWidget(name);
			if (widget == null) {
				GameObject prefab = Resources.Load<GameObject>("Widgets/" + name);
				if (prefab == null) {
					Debug.LogError("No widget prefab Resources/Widgets/" + name);
					return;
				}
				GameObject go = Instantiate(prefab) as GameObject;
				go.transform.SetParent(transform, false);
				widget = go.GetComponent<Widget>();
				if (widget == null) widget = go.AddComponent<Widget>();
				widget.Id = name;
				live[name] = widget;
			}
			widget.gameObject.SetActive(true);
			stack.Remove(widget);
			stack.Add(widget);
		}

		public void Pop(bool animate)
		{
			if (stack.Count == 0) return;
			Widget top = stack[stack.Count - 1];
			stack.RemoveAt(stack.Count - 1);
			if (top != null) top.gameObject.SetActive(false);
		}

		public Widget GetTopWidget()
		{
			return stack.Count > 0 ? stack[stack.Count - 1] : null;
		}

		public Widget GetWidget(WidgetName name)
		{
			Widget widget;
			return live.TryGetValue(name, out widget) && widget != null ? widget : null;
		}

		public void SetPopOver(WidgetName id)
		{
			stack.RemoveAll(w => w.Id == id);
		}

		internal void Forget(Widget widget)
		{
			stack.Remove(widget);
			if (live.ContainsKey(widget.Id) && live[widget.Id] == widget) live.Remove(widget.Id);
		}
	}
}
