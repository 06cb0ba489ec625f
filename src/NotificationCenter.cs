/*
 * Name-based publish/subscribe hub reached through one lazily created instance. Each name maps to
 * a multicast delegate that PostNotification invokes synchronously. A second map remembers the
 * handler each observer registered under each name, so RemoveObserver can subtract exactly those
 * handlers.
 */
using System;
using System.Collections.Generic;
public class NotificationCenter {
    public delegate void NotificationHandler(Notification notify);
    private static NotificationCenter _instance;

    //name -> NotificationHandler
    private Dictionary<string, NotificationHandler> notificationHandlers = new Dictionary<string, NotificationHandler>();
    //oberver -> ( name -> Handler ) 
    private Dictionary<object, Dictionary<string, NotificationHandler>> notifications = new Dictionary<object, Dictionary<string, NotificationHandler>>();
    public static NotificationCenter DefaultCenter() {
        if (_instance == null) {
            _instance = new NotificationCenter();
        }
        return _instance;
    }
    private void addNotificationHandler(string name, NotificationHandler handler) {
        if ( !notificationHandlers.ContainsKey( name ) ) {
            notificationHandlers.Add(name, handler);
        } else {
            // Further handlers chain onto the multicast delegate and run in registration order.
            notificationHandlers[name] += handler;
        }
    }
    private void removeNotificationHandler(string name, NotificationHandler handler) {
        if (!notificationHandlers.ContainsKey(name)) return;
        // Removing the last handler leaves the name with a null delegate rather than deleting the
        // key; PostNotification skips such entries.
        notificationHandlers[name] -= handler;
    }

    public void AddObserver(object observer, NotificationHandler handler, string name) {
        Dictionary<string, NotificationHandler> dict = null;
        if ( !notifications.ContainsKey( observer ) ) {
            dict = new Dictionary<string, NotificationHandler>();
            notifications.Add(observer, dict);
        } else {
            dict = notifications[observer];
        }

        // An observer keeps one handler per name, and a second registration under the same name is
        // ignored.
        if ( dict.ContainsKey( name ) )return;
        dict.Add(name, handler);
        addNotificationHandler(name, handler);
    }

    public void RemoveObserver(object observer) {
        Dictionary<string, NotificationHandler> dict = null;
        notifications.TryGetValue(observer, out dict);
        if (dict == null) return;

        // The copied key and value lists keep the dictionary's order, so index i pairs each name
        // with its handler.
        List<string> names = new List<string>(dict.Keys);
        List<NotificationHandler> handlers = new List<NotificationHandler>(dict.Values);
        for (int i = 0; i < names.Count; i++) {
            string name = names[i];
            NotificationHandler handler = handlers[i];
            removeNotificationHandler(name, handler);
        }
        notifications.Remove(observer);
    }

    public void RemoveObserver(object observer,string name) {
        Dictionary<string, NotificationHandler> dict = null;
        notifications.TryGetValue(observer, out dict);
        if (dict == null) return;

        List<string> names = new List<string>(dict.Keys);
        List<NotificationHandler> handlers = new List<NotificationHandler>(dict.Values);
        for (int i = 0; i < names.Count; i++) {
            string temName = names[i];
            if ( !name.Equals( temName ) ) {
                continue;
            }
            NotificationHandler handler = handlers[i];
            removeNotificationHandler(temName, handler);
        }

        // Only this name's entry is dropped, and an observer left with no entries is removed
        // entirely.
        dict.Remove(name);
        if (dict.Count <= 0) {
            notifications.Remove(observer);
        }

    }

    public void PostNotification(string name) {
        PostNotification(name, null, null);
    }

    public void PostNotification(string name, object obj) {
        PostNotification(name, obj, null);
    }

    public void PostNotification(string name, object obj, Dictionary<string, object> userInfo) {
        // A name with no handlers does nothing. Otherwise every handler receives the same
        // Notification, and an exception from one stops the handlers after it.
        if (!notificationHandlers.ContainsKey(name) || notificationHandlers[name] == null) return;
        Notification notify = new Notification(name, obj, userInfo);
        notificationHandlers[name](notify);
    }
}
