// Stand-in for the Play Games plug-in (GooglePlayGames), a sign-in and achievements service that
// is not rebuilt here: Activate does nothing, and an achievement report prints and succeeds.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate() => Instance;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("achievement " + achievementID + ": " + progress);
            callback(true);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    // Move and Click import this namespace and call nothing of it.
    public enum SignInStatus { Success }
}
