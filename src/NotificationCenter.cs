/*
 * Maps event names to lists of components, all in one instance that DefaultCenter makes on first
 * access. AddObserver files a component under a name. PostNotification wraps the sender, the name
 * and the optional data in one Notification, shared by all receivers. It then calls the method of
 * that name on each live observer through SendMessage, and observers without such a method are
 * skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Named events: each observer of a name gets SendMessage(name, notification).
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter {
		get {
			if (defaultCenter == null) {
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	public void AddObserver (Component observer, string name) {
		List<Component> list;
		if (!observers.TryGetValue(name, out list)) {
			list = new List<Component>();
			observers[name] = list;
		}
		// A component added twice under one name is kept once, so it gets one message per post.
		if (!list.Contains(observer)) {
			list.Add(observer);
		}
	}

	public void PostNotification (Component sender, string name) {
		PostNotification(sender, name, null);
	}

	public void PostNotification (Component sender, string name, Hashtable data) {
		List<Component> list;
		// A name that never had an observer is ignored.
		if (!observers.TryGetValue(name, out list)) {
			return;
		}
		// Destroyed observers are dropped; a copy is walked so receivers may add observers.
		list.RemoveAll(observer => observer == null);
		Notification note = new Notification(sender, name, data);
		foreach (Component observer in list.ToArray()) {
			if (observer != null) {
				observer.SendMessage(name, note, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public class Notification {
		public Component sender;
		public string name;
		public Hashtable data;

		public Notification (Component sender, string name, Hashtable data) {
			this.sender = sender;
			this.name = name;
			this.data = data;
		}
	}
}
