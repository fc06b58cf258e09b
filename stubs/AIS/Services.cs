// Stand-ins for the maker's framework (AIS): the exit popup's home-view flag, local
// notifications (a device: they are printed) and in-app billing (a store: it answers unpaid).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AIS
{
    public static class AISExitPopupInteraction
    {
        public static bool homeViewShown { get; private set; }
        public static void HomeViewStarted() => homeViewShown = true;
        public static void HomeViewEnded() => homeViewShown = false;
    }

    public class AISAndroidNotification
    {
        public static readonly AISAndroidNotification Instance = new AISAndroidNotification();
        public void ScheduleLocalNotification(string title, string message) => Debug.Log("notification: " + title + " - " + message);
    }

    /// <summary>
    /// Billing stand-in. Nothing is bought, no purchase goes through and a restore finds nothing;
    /// only a test's own call (setting testPurchaseSucceeds) lets a purchase go through.
    /// </summary>
    public class AISInAppManager
    {
        public static AISInAppManager Instance = new AISInAppManager();
        readonly HashSet<string> bought = new HashSet<string>();
        public Action<string> onProductPurchasedSuccessfully;
        public bool testPurchaseSucceeds;

        public void Init(string key) => Debug.Log("billing: ready");
        public bool IsBought(string productId) => bought.Contains(productId);

        public void PurchaseProduct(string productId, int quantity)
        {
            if (!testPurchaseSucceeds)
            {
                Debug.Log("billing: " + productId + " not bought");
                return;
            }
            bought.Add(productId);
            onProductPurchasedSuccessfully?.Invoke(productId);
        }

        public void RestorePurchases() => Debug.Log("billing: nothing to restore");
    }
}
