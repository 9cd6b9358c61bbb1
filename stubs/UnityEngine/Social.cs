// Stand-in for Unity's Social API with the Play Games service behind it, and for Network.player.
// Sign-in always succeeds; scores and achievements are kept in memory for this run only.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        // The best score posted to each leaderboard, and the achievements unlocked.
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly HashSet<string> achievements = new HashSet<string>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (localUser.authenticated && (!scores.TryGetValue(board, out best) || score > best))
                scores[board] = score;
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            if (localUser.authenticated && progress >= 100.0)
                achievements.Add(achievement);
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in scores)
                Debug.Log("Leaderboard " + score.Key + ": " + score.Value);
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Achievements: " + string.Join(", ", achievements));
        }
    }

    public class NetworkPlayer
    {
        public string ipAddress;
    }

    public static class Network
    {
        // This machine's first non-loopback IPv4 address, else "0.0.0.0". A run sets
        // NETWORK_ADDRESS, and a test the field, to choose another, such as "0.0.0.0" for offline.
        public static NetworkPlayer player = new NetworkPlayer { ipAddress = Environment.GetEnvironmentVariable("NETWORK_ADDRESS") ?? FirstAddress() };

        static string FirstAddress()
        {
            foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation address in card.GetIPProperties().UnicastAddresses)
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                        return address.Address.ToString();
            return "0.0.0.0";
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
}
