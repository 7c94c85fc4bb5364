// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is ever ready here.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) => Debug.Log("Unity Ads: initialized, no ads here");
        public static bool IsReady() => false;
        public static void Show() => Debug.Log("Unity Ads: no ad to show");
    }
}
