/*
 * Stand-in for the Unity engine's Social API: it hands each call to the active platform, which
 * Play Games' Activate sets.
 */
namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Stays null until Play Games activates it, unlike Unity, which falls back to a local
        /// platform; the calls below then throw.
        /// </summary>
        public static SocialPlatforms.ISocialPlatform Active { get; set; }

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }

        public static void LoadAchievements(System.Action<SocialPlatforms.IAchievement[]> callback)
        {
            Active.LoadAchievements(callback);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowLeaderboardUI();
        void LoadAchievements(System.Action<IAchievement[]> callback);
    }

    public interface ILocalUser
    {
        void Authenticate(System.Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
        bool completed { get; }
        System.DateTime lastReportedDate { get; }
    }
}
