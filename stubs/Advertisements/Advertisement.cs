// Stands in for the ad network's SDK (rewarded video placements). No ad is ready unless a test's
// own call makes one ready.
using System;
using System.Collections.Generic;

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
        private static readonly HashSet<string> readyPlacements = new HashSet<string>();

        public static bool IsReady(string placementId)
        {
            return readyPlacements.Contains(placementId);
        }

        /// <summary>
        /// Plays the ready ad of the placement (it is no longer ready afterwards) and answers
        /// Finished, or Failed when none was ready.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(readyPlacements.Remove(placementId) ? ShowResult.Finished : ShowResult.Failed);
        }

        /// <summary>
        /// Test hook: makes an ad of the placement ready, or not.
        /// </summary>
        public static void SetReady(string placementId, bool ready)
        {
            if (ready)
            {
                readyPlacements.Add(placementId);
            }
            else
            {
                readyPlacements.Remove(placementId);
            }
        }
    }
}
