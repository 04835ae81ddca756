// Stand-in for Unity Ads (UnityEngine.Advertisements): shows no video. An ad is ready and reports
// Finished; a test's own call may set ready or result to try the other answers.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("(ad " + placementId + ": " + result + ")");
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(result);
            }
        }
    }
}
