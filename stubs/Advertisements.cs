/*
 * Stand-in for the Unity Ads service, which is not here: Initialize only records that it was
 * called; no ad is ever loaded or shown.
 */
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("Ads: initialized for game " + gameId);
        }
    }
}
