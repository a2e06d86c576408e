/*
 * Stand-in for the GameAnalytics service, which is not rebuilt: each event is printed as it would be
 * sent.
 */
using System.Globalization;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    public enum GAGender
    {
        Undefined,
        male,
        female
    }

    public static class GameAnalytics
    {
        /// <summary>
        /// Prints the event at once, whereas the real service queues events and sends them in
        /// batches.
        /// </summary>
        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Host.Print("GameAnalytics: design event " + eventName + " = " + eventValue.ToString(CultureInfo.InvariantCulture));
        }

        public static void NewErrorEvent(GAErrorSeverity severity, string message)
        {
            Host.Print("GameAnalytics: error event " + severity + " " + message);
        }

        public static void SetFacebookId(string facebookId)
        {
            Host.Print("GameAnalytics: facebook id " + facebookId);
        }

        public static void SetGender(GAGender gender)
        {
            Host.Print("GameAnalytics: gender " + gender);
        }

        public static void SetBirthYear(int birthYear)
        {
            Host.Print("GameAnalytics: birth year " + birthYear);
        }
    }
}
