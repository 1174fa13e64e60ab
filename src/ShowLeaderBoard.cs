/*
 * Opens the leaderboard UI of the platform Social is bound to, which is Play Games once
 * SocialConnect has activated it.
 */
using UnityEngine;

public class ShowLeaderBoard : MonoBehaviour {

	public void Leaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
