/*
 * Starts platform services and seeds default save data. Start configures Google Play Games with an
 * email request, makes it the Social platform and signs the user in, with ProcessAuthentication
 * logging the result. It then writes missing PlayerPrefs defaults, initializes Unity Ads when
 * needed and keeps the object across scene loads. loadAchievement fetches achievements and logs
 * each one's id, progress, completion and last report date.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Advertisements;

public class SocialConnect : MonoBehaviour {

    static System.Action<UnityEngine.SocialPlatforms.IAchievement[]> tq;

    void Start()
    {
        // Play Games must be initialized and activated before Authenticate so that the sign-in
        // goes through it.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequestEmail().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(ProcessAuthentication);

        if (!PlayerPrefs.HasKey("language"))
        {
            // Without this default, Translate and Translate2 would fall through to their chinese
            // text.
            PlayerPrefs.SetString("language", "english");
        }

        // The three totals are seeded only when none of them exists; if any one is present the
        // others stay unset, and GetInt still reads them as 0.
        if (!PlayerPrefs.HasKey("All_etoile") && !PlayerPrefs.HasKey("All_rubis") && !PlayerPrefs.HasKey("All_coins"))
        {
            PlayerPrefs.SetInt("All_etoile", 0);
            PlayerPrefs.SetInt("All_rubis", 0);
            PlayerPrefs.SetInt("All_coins", 0);
        }

        if (!PlayerPrefs.HasKey("All_coupe"))
        {
            PlayerPrefs.SetInt("All_coupe", 0);
        }

        if (!PlayerPrefs.HasKey("All_checkpoint"))
        {
            PlayerPrefs.SetInt("All_checkpoint", 0);
        }

        if (!PlayerPrefs.HasKey("nb_retry"))
        {
            PlayerPrefs.SetInt("nb_retry", 0);
        }

        if (!PlayerPrefs.HasKey("nb_jump"))
        {
            PlayerPrefs.SetInt("nb_jump", 0);
        }

        // Checked first, so a later instance running Start does not initialize ads a second time.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
        
        DontDestroyOnLoad(this);
    }

    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            print("Connected");
        }
        else
        {
            print("No connected");
        }
    }

    void loadAchievement()
    {
        UnityEngine.Social.LoadAchievements(achievements =>
        {
            if (achievements.Length > 0)
            {
                Debug.Log("Got " + achievements.Length + " achievement instances");
                string myAchievements = "My achievements:\n";
                foreach (UnityEngine.SocialPlatforms.IAchievement achievement in achievements)
                {
                    myAchievements += "\t" +
                        achievement.id + " " +
                        achievement.percentCompleted + " " +
                        achievement.completed + " " +
                        achievement.lastReportedDate + "\n";
                }
                Debug.Log(myAchievements);
            }
            else
                Debug.Log("No achievements returned");
        });
    }
}
