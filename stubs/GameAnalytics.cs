// Stand-in for the GameAnalytics SDK: the analytics server can't be had, so each event it is sent
// is kept, in order, as one readable line, and printed.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start, Complete, Fail }

    public enum GAResourceFlowType { Source, Sink }

    public static class GameAnalytics
    {
        public static readonly List<string> events = new List<string>();

        public static void NewDesignEvent(string eventName) => Send("design " + eventName);

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
            Send("progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId) =>
            Send("resource " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);

        static void Send(string line)
        {
            events.Add(line);
            Console.WriteLine("analytics: " + line);
        }
    }
}
