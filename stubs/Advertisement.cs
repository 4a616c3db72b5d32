// Stand-in for the ad service (UnityEngine.Advertisements): Show logs the ad and reports it as
// watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("ad shown: " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
