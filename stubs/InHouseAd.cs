// Plain stand-in for the in-house ad service (GameFoot.Ad.InHouseAd): it only logs the request.
using UnityEngine;

namespace GameFoot.Ad
{
    public class InHouseAd
    {
        public static InHouseAd Instance { get; } = new InHouseAd();

        public void SendAdRequest() => Debug.Log("In-house ad request");
    }
}
