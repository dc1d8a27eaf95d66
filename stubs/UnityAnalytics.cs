// Stand-in for the Unity Analytics service: prints what it receives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        public static void StartSDK(string appId){
            Console.WriteLine("Unity Analytics: started " + appId);
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData){
            Console.WriteLine("Unity Analytics: " + customEventName + " " + string.Join(", ",
                eventData.Select(d => d.Key + "=" + Convert.ToString(d.Value, CultureInfo.InvariantCulture))));
        }
    }
}
