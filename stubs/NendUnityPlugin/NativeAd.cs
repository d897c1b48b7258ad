// Stand-in for the nend native ad plug-in (not the plug-in): no ad service is reached. Every load
// gives one stand-in ad naming its spot id, with a blank image, unless FailLoads is set (or
// STANDIN_NEND_FAIL=1): then loads call back with no ad, an error code and a message.
using System;
using System.Collections;
using NendUnityPlugin.Common;
using UnityEngine;

namespace NendUnityPlugin.AD.Native
{
    public interface INativeAd
    {
        string ShortText { get; }
        string GetAdvertisingExplicitlyText(AdvertisingExplicitly advertisingExplicitly);
        IEnumerator LoadAdImage(Action<Texture2D> callback);
        void Activate(GameObject view, GameObject advertisingExplicitlyView);
    }

    public interface INativeAdClient
    {
        void LoadNativeAd(Action<INativeAd, int, string> callback);
    }

    public static class NativeAdClientFactory
    {
        public static bool FailLoads = Environment.GetEnvironmentVariable("STANDIN_NEND_FAIL") == "1";

        public static INativeAdClient NewClient(string spotId, string apiKey) { return new Client(spotId); }

        private class Client : INativeAdClient
        {
            private readonly string spotId;

            public Client(string spotId) { this.spotId = spotId; }

            public void LoadNativeAd(Action<INativeAd, int, string> callback)
            {
                if (FailLoads)
                {
                    callback(null, (int)NendErrorCode.FAILED_AD_REQUEST, "stand-in: ad request failed");
                }
                else
                {
                    callback(new Ad("Stand-in native ad for spot " + spotId), 0, null);
                }
            }
        }

        private class Ad : INativeAd
        {
            public Ad(string shortText) { ShortText = shortText; }

            public string ShortText { get; private set; }

            public string GetAdvertisingExplicitlyText(AdvertisingExplicitly advertisingExplicitly)
            {
                return advertisingExplicitly == AdvertisingExplicitly.AD ? "広告" : advertisingExplicitly.ToString();
            }

            public IEnumerator LoadAdImage(Action<Texture2D> callback)
            {
                yield return null;
                callback(new Texture2D(1, 1) { name = "nend_ad_image" });
            }

            public void Activate(GameObject view, GameObject advertisingExplicitlyView) { }
        }
    }
}
