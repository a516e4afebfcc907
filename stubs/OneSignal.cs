// Small working replacement for the OneSignal push SDK: there is no push service here.
// StartInit(...).HandleNotificationOpened(handler).EndInit() registers the handler, and Open hands
// it an opened notification, as the service does when the user taps one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
    static Action<OSNotificationOpenedResult> s_Opened;
    Action<OSNotificationOpenedResult> m_Opened;

    public static OneSignal StartInit(string appId, string googleProjectNumber)
    {
        Debug.Log("OneSignal init " + appId);
        return new OneSignal();
    }

    public OneSignal HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
    {
        m_Opened = handler;
        return this;
    }

    public void EndInit() => s_Opened = m_Opened;

    /// <summary>For a host: the user opens a notification that carries this additional data.</summary>
    public static void Open(Dictionary<string, object> additionalData) => s_Opened?.Invoke(new OSNotificationOpenedResult
        { notification = new OSNotification { payload = new OSNotificationPayload { additionalData = additionalData } } });

    internal static void Reset() => s_Opened = null;
}

public class OSNotificationOpenedResult
{
    public OSNotification notification;
}

public class OSNotification { public OSNotificationPayload payload; }

public class OSNotificationPayload { public Dictionary<string, object> additionalData; }
