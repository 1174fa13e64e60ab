/*
 * Stand-in for the Google Play Games sign-in service, which is not here: no user can sign in, so
 * Authenticate answers false, the leaderboard is not shown and no achievement is loaded.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestEmail()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        // Makes Play Games the platform that Social calls.
        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance ?? new PlayGamesPlatform();
            return (PlayGamesPlatform)Social.Active;
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(System.Action<bool> callback)
        {
            callback(false);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games: no user is signed in, the leaderboard is not shown");
        }

        public void LoadAchievements(System.Action<IAchievement[]> callback)
        {
            callback(new IAchievement[0]);
        }
    }
}
