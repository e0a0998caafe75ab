using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sends a named Notification by SendMessage to each observer of that name. An observer that has
/// been destroyed is dropped when a post reaches it.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;

	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>> ();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null)
			defaultCenter = new NotificationCenter ();
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name) {
		if (!observers.ContainsKey (name))
			observers [name] = new List<Component> ();
		observers [name].Add (observer);
	}

	public void PostNotification (Component aSender, string aName) {
		PostNotification (aSender, aName, null);
	}

	public void PostNotification (Component aSender, string aName, object aData) {
		List<Component> lista;
		if (!observers.TryGetValue (aName, out lista))
			return;

		Notification notification = new Notification (aSender, aName, aData);
		foreach (Component observer in lista.ToArray ()) {
			// A destroyed Unity object compares equal to null.
			if (observer == null)
				lista.Remove (observer);
			else
				observer.SendMessage (aName, notification);
		}
	}
}
