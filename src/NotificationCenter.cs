using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Message hub: a post sends its name, with a Notification, to every live observer of that name by
/// SendMessage.
/// </summary>
public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;
    }

    static NotificationCenter defaultCenter = new NotificationCenter();

    public static NotificationCenter DefaultCenter
    {
        get { return defaultCenter; }
    }

    List<KeyValuePair<Component, string>> observers = new List<KeyValuePair<Component, string>>();

    public void AddObserver(Component observer, string name)
    {
        observers.Add(new KeyValuePair<Component, string>(observer, name));
    }

    public void PostNotification(Component sender, string name, Hashtable data = null)
    {
        // Observers destroyed with their scene are dropped.
        observers.RemoveAll(o => o.Key == null);
        var note = new Notification { sender = sender, name = name, data = data };
        foreach (var observer in observers.ToArray())
        {
            if (observer.Value == name && observer.Key != null)
            {
                observer.Key.SendMessage(name, note);
            }
        }
    }
}
