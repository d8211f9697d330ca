// Stand-in for Steamworks.NET: a running Steam client with one local user (id and name from settings); achievements are stored here.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    [Serializable]
    public struct CSteamID : IEquatable<CSteamID>
    {
        public ulong m_SteamID;
        public CSteamID(ulong ulSteamID) { m_SteamID = ulSteamID; }
        public bool Equals(CSteamID other) => m_SteamID == other.m_SteamID;
        public override bool Equals(object other) => other is CSteamID id && Equals(id);
        public override int GetHashCode() => m_SteamID.GetHashCode();
        public static bool operator ==(CSteamID x, CSteamID y) => x.m_SteamID == y.m_SteamID;
        public static bool operator !=(CSteamID x, CSteamID y) => !(x == y);
        public override string ToString() => m_SteamID.ToString();
    }

    /// <summary>
    /// Stand-in only: the local user and the stored data. The id comes from STANDIN_STEAM_ID (default
    /// 76561190000000001), the name from STANDIN_STEAM_NAME (default "Spieler"); tests may set others.
    /// </summary>
    public static class SteamStandIn
    {
        public const ulong DefaultSteamID = 76561190000000001;
        public static bool ClientRunning = true;
        public static CSteamID SteamID = FromEnv();
        public static string PersonaName = Environment.GetEnvironmentVariable("STANDIN_STEAM_NAME") ?? "Spieler";
        public static readonly HashSet<string> Achievements = new HashSet<string>();
        public static int StoreCount;

        static CSteamID FromEnv() =>
            new CSteamID(ulong.TryParse(Environment.GetEnvironmentVariable("STANDIN_STEAM_ID"), out var id) ? id : DefaultSteamID);

        /// <summary>Sets another local user (tests only).</summary>
        public static void SetUser(ulong steamId, string personaName = null) { SteamID = new CSteamID(steamId); if (personaName != null) PersonaName = personaName; }

        /// <summary>Back to the settings' user with nothing stored.</summary>
        public static void Reset()
        {
            ClientRunning = true; SteamID = FromEnv(); PersonaName = Environment.GetEnvironmentVariable("STANDIN_STEAM_NAME") ?? "Spieler";
            Achievements.Clear(); StoreCount = 0;
        }
    }

    public static class SteamAPI
    {
        public static bool Init() => SteamStandIn.ClientRunning;
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID() => SteamStandIn.SteamID;
    }

    public static class SteamFriends
    {
        public static string GetPersonaName() => SteamStandIn.PersonaName;
    }

    public static class SteamUserStats
    {
        public static bool SetAchievement(string pchName) { if (!SteamStandIn.ClientRunning) return false; SteamStandIn.Achievements.Add(pchName); return true; }
        public static bool StoreStats() { if (!SteamStandIn.ClientRunning) return false; SteamStandIn.StoreCount++; return true; }
    }
}
