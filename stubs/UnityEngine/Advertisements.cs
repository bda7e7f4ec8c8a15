// Stand-in for Unity Ads (an ad service, not rebuilt here): it prints that an ad was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("Ad shown");
        }
    }
}
