// Stand-in for the in-app store (billing) plug-in: a purchase always answers unpaid, so nothing is
// granted. Only test code sets Paid to see a product granted.
using System.Collections.Generic;
using UnityEngine;

namespace Stores
{
    public static class StoreManager
    {
        public static bool Paid;

        public static bool Purchase(string productId)
        {
            Debug.Log("Store purchase " + productId + ": " + (Paid ? "paid" : "not paid"));
            return Paid;
        }
    }

    // A product button: a click asks the store, and a paid purchase runs onPurchaseComplete.
    public class StoreButton : MonoBehaviour
    {
        public string productId;
        public List<EventDelegate> onPurchaseComplete = new List<EventDelegate>();

        void OnClick()
        {
            if (StoreManager.Purchase(productId)) EventDelegate.Execute(onPurchaseComplete);
        }
    }
}
