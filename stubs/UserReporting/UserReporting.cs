// Stand-in for Unity Cloud user reporting: a configured client that keeps the reports it is asked to send, and the monitor base that triggers them.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Cloud.UserReporting.Plugin
{
    /// <summary>The reporting client; a report it sends is kept here (the name of the object that triggered it) instead of uploaded.</summary>
    public class UserReportingClient { public readonly List<string> SentReports = new List<string>(); }

    public static class UnityUserReporting
    {
        public static UserReportingClient CurrentClient { get; private set; }
        public static void Configure() => CurrentClient = new UserReportingClient();
        static UnityUserReporting() => Engine.Resetting += ResetState;
        static void ResetState() => CurrentClient = null;
    }

    /// <summary>Base of a monitor that sends a report when its condition is met.</summary>
    public class UserReportingMonitor : MonoBehaviour
    {
        /// <summary>Sends a report through the current client, configuring one if there is none.</summary>
        public void Trigger()
        {
            if (UnityUserReporting.CurrentClient == null) UnityUserReporting.Configure();
            UnityUserReporting.CurrentClient.SentReports.Add(name);
        }
    }
}
