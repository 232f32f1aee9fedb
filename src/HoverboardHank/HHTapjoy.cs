/*
 * Static helpers around the Tapjoy SDK that forward purchase tracking, request placement content
 * only while the SDK is connected, and show content only once it is ready.
 */
using UnityEngine;
using TapjoyUnity;

namespace HoverboardHank
{
    public class HHTapjoy : MonoBehaviour
    {
        public static void TrackPurchase(string productId, string currencyCode, double price)
        {
            Tapjoy.TrackPurchase(productId, currencyCode, price, null);
        }


        public static void RequestContent(TJPlacement placement)
        {
            // A request made while disconnected is dropped with a warning, not queued, so the
            // caller must request again later.
            if (Tapjoy.IsConnected)
            {
                placement.RequestContent();
            }
            else
            {
                Debug.LogWarning("TapJoy SDK must be connected before you can request content.");
            }
        }

        public static bool ShowContent(TJPlacement placement)
        {
            bool isContentReady = placement.IsContentReady();
            if (isContentReady)
            {
                Debug.Log("Will show placement: " + placement.GetName());
                placement.ShowContent();
            }
            else
            {

                Debug.Log("Placement is not ready: " + placement.GetName());
            }
            // Returns the readiness checked before showing, so false means nothing was shown.
            return isContentReady;
        }
    }
}
