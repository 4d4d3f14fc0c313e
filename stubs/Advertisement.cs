// Stand-in for Unity Ads: a video is ready once initialized with a game id; showing one prints its zone.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = !string.IsNullOrEmpty(gameId);
        }

        public static bool IsReady() => initialized;

        public static void Show(string zoneId) => Console.WriteLine("Unity Ads shows " + zoneId);
    }
}
