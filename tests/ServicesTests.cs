/*
 * Platform services on their stand-ins: SocialConnect's start-up, ShowLeaderBoard, Restore with
 * IAPManager, and NbMartache, which shows what a restore brings.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : SceneTest
{
    // A store where the gold mustache was bought; it lies here, among the tests alone.
    class PaidStore : Store
    {
        public override string[] RestoreTransactions()
        {
            return new[] { "goldMartache" };
        }
    }

    /// <summary>
    /// A label with NbMartache on it, which writes the mustache count into the Text on the same
    /// object.
    /// </summary>
    Text Mustaches()
    {
        Text text = Make("Martache").AddComponent<Text>();
        text.gameObject.AddComponent<NbMartache>();
        return text;
    }

    [Fact]
    public void NbMartache_ShowsTheCountThenInfinityWithTheGoldMustache()
    {
        Text text = Mustaches();
        // After one frame the label reads x3; setting goldMartache, even to 0, turns it into the
        // infinity sign.
        PlayerPrefs.SetInt("nb_martache", 3);
        Frames(0.02f);
        Assert.Equal("x3", text.text);
        PlayerPrefs.SetInt("goldMartache", 0);
        Frames(0.02f);
        Assert.Equal("∞", text.text);
    }

    [Fact]
    public void Restore_FindsNothingOnTheUnpaidStore()
    {
        Make("IAPManager").AddComponent<IAPManager>();
        Text text = Mustaches();
        // The default stub store returns no product ids, so Restore logs that no purchase was
        // found, creates no goldMartache key, and the label shows x0 from GetInt's default.
        string log = Logged(() => Make("Restore").AddComponent<Restore>().Call());
        Frames(0.02f);
        Assert.Contains("no purchase", log);
        Assert.False(PlayerPrefs.HasKey("goldMartache"));
        Assert.Equal("x0", text.text);
    }

    [Fact]
    public void Restore_OfAPaidGoldMustacheShowsInfinity()
    {
        Make("IAPManager").AddComponent<IAPManager>();
        Text text = Mustaches();
        // Store.instance is static, so the finally puts a plain Store back for the tests that
        // follow, even if Call throws.
        Store.instance = new PaidStore();
        try
        {
            Make("Restore").AddComponent<Restore>().Call();
        }
        finally
        {
            Store.instance = new Store();
        }
        Frames(0.02f);
        Assert.Equal("∞", text.text);
    }

    [Fact]
    public void Leaderboard_GoesToPlayGamesWhichHasNoSignedInUser()
    {
        Make("SocialConnect").AddComponent<SocialConnect>();
        // SocialConnect gets one frame to start before the leaderboard is asked for.
        Frames(0.02f);
        string log = Logged(() => Make("Leaderboard").AddComponent<ShowLeaderBoard>().Leaderboard());
        Assert.Contains("Play Games: no user is signed in", log);
    }

    [Fact]
    public void SocialConnect_SignsInSeedsDefaultsInitializesAdsOnceAndIsKept()
    {
        Make("SocialConnect").AddComponent<SocialConnect>();
        Make("Other");
        // The first frame signs in, logs that no user is connected, initializes ads and seeds the
        // language and the totals.
        string log = Logged(() => Frames(0.02f));
        Assert.Contains("No connected", log);
        Assert.Contains("Ads: initialized", log);
        Assert.Equal("english", PlayerPrefs.GetString("language"));
        Assert.True(PlayerPrefs.HasKey("All_coins") && PlayerPrefs.HasKey("nb_jump"));
        // After Host.Load only the SocialConnect object is still found, and a second
        // SocialConnect's frame logs nothing about ads.
        Host.Load();
        Assert.True(GameObject.Find("SocialConnect"));
        Assert.False(GameObject.Find("Other"));
        Make("SocialConnect again").AddComponent<SocialConnect>();
        Assert.DoesNotContain("Ads", Logged(() => Frames(0.02f)));
    }

    [Fact]
    public void SocialConnect_KeepsSavedValuesAndSeedsTotalsOnlyWhenNoneExists()
    {
        // A saved language and an existing total are left as they are; with All_rubis present,
        // All_etoile is not created, while All_coupe still is.
        PlayerPrefs.SetString("language", "français");
        PlayerPrefs.SetInt("All_rubis", 7);
        Make("SocialConnect").AddComponent<SocialConnect>();
        Frames(0.02f);
        Assert.Equal("français", PlayerPrefs.GetString("language"));
        Assert.Equal(7, PlayerPrefs.GetInt("All_rubis"));
        Assert.False(PlayerPrefs.HasKey("All_etoile"));
        Assert.True(PlayerPrefs.HasKey("All_coupe"));
    }
}
