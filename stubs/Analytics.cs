// Stand-in for Unity Analytics: no analytics service is reached; a custom event is written to
// standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> parameters = new List<string>();
            foreach (KeyValuePair<string, object> p in eventData) parameters.Add(p.Key + "=" + p.Value);
            Console.WriteLine("Analytics: " + customEventName + " {" + string.Join(", ", parameters) + "}");
            return AnalyticsResult.Ok;
        }
    }
}
