// Stand-in for Prime31's Google Play Game Services plugin (sign-in service, plain stand-in): the player is
// "playerId:Name" from setting RUNNER_GPG_PLAYER; without it authenticate fails. Events are raised at once.
// Achievements are only remembered and printed, and only for a signed-in player.
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

namespace Prime31
{
    // The namespace the game imports; the player info lives in it.
    public class GPGPlayerInfo
    {
        public string playerId = "", name = "";
    }
}

public static class GPGManager
{
    public static event Action<string> authenticationSucceededEvent;
    public static event Action<string> authenticationFailedEvent;

    internal static void Authenticated(string playerId) => authenticationSucceededEvent?.Invoke(playerId);
    internal static void Failed(string error) => authenticationFailedEvent?.Invoke(error);
}

public static class PlayGameServices
{
    static GPGPlayerInfo player;
    static readonly List<string> unlocked = new List<string>();

    // Signs out and forgets the achievements (for the host's reset).
    public static void Clear() { player = null; unlocked.Clear(); }

    public static bool isSignedIn() => player != null;

    public static void authenticate()
    {
        string s = Host.Setting("RUNNER_GPG_PLAYER");
        int colon = s == null ? -1 : s.IndexOf(':');
        if (colon <= 0) { player = null; GPGManager.Failed("no Play Games account"); return; }
        player = new GPGPlayerInfo { playerId = s.Substring(0, colon), name = s.Substring(colon + 1) };
        GPGManager.Authenticated(player.playerId);
    }

    public static GPGPlayerInfo getLocalPlayerInfo() => player ?? new GPGPlayerInfo();

    public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
    {
        if (player == null) return;
        if (!unlocked.Contains(achievementId)) unlocked.Add(achievementId);
        Debug.Log("Achievement unlocked: " + achievementId);
    }

    public static void showAchievements() => Debug.Log("Achievements: " + string.Join(", ", unlocked));
}
