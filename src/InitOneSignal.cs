/*
 * Starts the OneSignal push service when the scene starts. When the player opens a notification
 * whose extra data has FUEL set to "100", it raises the static SetFullFuel event for any
 * subscribers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFoot.Ad;

public class InitOneSignal : MonoBehaviour
{
    public static event System.Action SetFullFuel;

    // Use this for initialization
    void Start()
    {
  
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER")
.HandleNotificationOpened(HandleNotificationOpened)
.EndInit();
    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        OSNotificationPayload payload = result.notification.payload;
        Dictionary<string, object> additionalData = payload.additionalData;
        if (additionalData.ContainsKey("FUEL"))
        {
            string Fuel = (string)additionalData["FUEL"];
            if (Fuel == "100")
            {
                if (SetFullFuel != null)
                    SetFullFuel();
            }
        }
    }
}
