// A stand-in for Unity Ads (UnityEngine.Advertisements): no ad is fetched or shown; the viewer's result is Finished unless the host or a test sets another.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        // What the viewer does with the next ad shown.
        public static ShowResult nextShowResult = ShowResult.Finished;
        static List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        static List<string> askedPlacements = new List<string>();

        public static void AddListener(IUnityAdsListener listener) { listeners.Add(listener); }
        public static void RemoveListener(IUnityAdsListener listener) { listeners.Remove(listener); }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            foreach (string placementId in askedPlacements)
            {
                foreach (IUnityAdsListener listener in listeners.ToArray()) listener.OnUnityAdsReady(placementId);
            }
            askedPlacements.Clear();
        }

        public static bool IsReady(string placementId)
        {
            if (!isInitialized && !askedPlacements.Contains(placementId)) askedPlacements.Add(placementId);
            return isInitialized;
        }

        /// <summary>
        /// Unity Ads plays the ad and reports to listeners later; here every listener gets the
        /// start and finish callbacks at once, before Show returns.
        /// </summary>
        public static void Show(string placementId)
        {
            ShowResult showResult = nextShowResult;
            nextShowResult = ShowResult.Finished;
            foreach (IUnityAdsListener listener in listeners.ToArray()) listener.OnUnityAdsDidStart(placementId);
            foreach (IUnityAdsListener listener in listeners.ToArray()) listener.OnUnityAdsDidFinish(placementId, showResult);
        }

        public static class Banner
        {
            public static string shownPlacementId { get; private set; }

            public static void Show(string placementId)
            {
                shownPlacementId = placementId;
                Debug.Log("Banner shown: " + placementId);
            }
        }
    }
}
