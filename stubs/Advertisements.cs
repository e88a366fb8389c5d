// Stand-in for Unity Ads (UnityEngine.Advertisements). No network: ready once initialised, and Show
// prints that the video plays.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool isReady() => isInitialized;

        public static void Show() => Debug.Log("Unity Ads: the video plays");
    }
}
