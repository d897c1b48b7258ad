/*
 * Sharing on Twitter. ScreenCapture saves the screen to one fixed file under persistentDataPath,
 * and Share opens the tweet composer's web intent with the text, and the url when one is given. A
 * web intent carries no file, so the capture's path goes no further.
 */
using System;
using System.IO;
using UnityEngine;

namespace SNS
{
    public static class TwitterView
    {
        private const string CaptureFileName = "ScreenCapture.png";

        public static void ScreenCapture()
        {
            UnityEngine.ScreenCapture.CaptureScreenshot(CaptureFileName);
        }

        public static string GetScreenCaptureUrl()
        {
            return Path.Combine(Application.persistentDataPath, CaptureFileName);
        }

        public static void Share(string text, string url, string imagePath)
        {
            string intent = "https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text);
            if (!string.IsNullOrEmpty(url))
            {
                intent += "&url=" + Uri.EscapeDataString(url);
            }
            Application.OpenURL(intent);
        }
    }
}
