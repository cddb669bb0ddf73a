// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): an ad service that is ready and
// reports every shown ad as finished at once. Tests may set Ready to false from test code.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool Ready = true;

        public static bool IsReady() { return Ready; }
        public static bool IsReady(string placementId) { return Ready; }
        public static void Show() { Show(null, null); }
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement shown: " + (placementId ?? "default"));
            if (options != null && options.resultCallback != null) options.resultCallback(Ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
