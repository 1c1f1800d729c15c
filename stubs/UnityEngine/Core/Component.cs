// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the parts of a GameObject, enabled state and Invoke timers.
using System;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			go.SendMessage(methodName, value, options);
		}
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				MonoBehaviour b = this as MonoBehaviour;
				if ((object)b != null) World.EnabledChanged(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// awoken: Awake ran; isOn: OnEnable ran and no OnDisable since; held: waits for Host.Build to end.
		internal bool awoken, isOn, started, held;

		public void Invoke(string methodName, float time) { World.AddTimer(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.AddTimer(this, methodName, time, repeatRate); }
		public void CancelInvoke() { World.CancelTimers(this, null); }
		public void CancelInvoke(string methodName) { World.CancelTimers(this, methodName); }
	}
}
