/*
 * Sound and effects: Mute's buttons, Pluie's rain, and the particle scripts activateParticle and
 * particule_scale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundAndRainTests : SceneTest
{
    /// <summary>
    /// The button object is named after its key and gets an Image; the on and off sprites carry
    /// those names, so the asserts can read which one is shown.
    /// </summary>
    Mute Button(string key)
    {
        GameObject button = Make(key);
        button.AddComponent<Image>();
        Mute mute = button.AddComponent<Mute>();
        mute.on_off = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
        return mute;
    }

    [Fact]
    public void Mute_MutesTheSourcesOfItsKeyAndShowsTheOffSprite()
    {
        // The sources are found by the names music, ambient and realMusic, and the Sound key is
        // expected to reach only the first two.
        AudioSource music = Make("music").AddComponent<AudioSource>();
        AudioSource ambient = Make("ambient").AddComponent<AudioSource>();
        AudioSource real = Make("realMusic").AddComponent<AudioSource>();
        Mute sound = Button("Sound");
        Button("Music");
        Frames(0.02f);
        sound.mute("Sound");
        Frames(0.02f);
        Assert.True(music.mute && ambient.mute);
        Assert.False(real.mute);
        Assert.Equal("off", sound.GetComponent<Image>().sprite.name);
        Assert.Equal("on", GameObject.Find("Music").GetComponent<Image>().sprite.name);
        // The key argument decides which sources are muted, not the button it is called on: Music
        // reaches realMusic.
        sound.mute("Music");
        Assert.True(real.mute);
    }

    [Fact]
    public void Mute_TogglesBackAndReachesTheLaveSourcesWithTheirLevel()
    {
        AudioSource music = Make("music").AddComponent<AudioSource>();
        Make("ambient").AddComponent<AudioSource>();
        // This object has only a name; with it in the scene, the source under the object tagged
        // lave is muted along with the others.
        Make("Slave_B_6_6(Clone)");
        GameObject lave = Make("lave");
        lave.tag = "lave";
        Make("light", 0, 0, lave.transform);
        // The bubbling source is the lave object's second child, after light.
        AudioSource bubbling = Make("sound", 0, 0, lave.transform).AddComponent<AudioSource>();
        Mute sound = Button("Sound");
        // No frame runs before these calls, and the mute still takes effect immediately.
        sound.mute("Sound");
        Assert.True(bubbling.mute);
        // A second press toggles back, unmuting every source and leaving 0 stored under Sound.
        sound.mute("Sound");
        Assert.False(bubbling.mute || music.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void Rain_StartsAtSixHundredAndStopRainFadesIt()
    {
        ParticleSystem rain = Make("Rain").AddComponent<ParticleSystem>();
        Pluie pluie = rain.gameObject.AddComponent<Pluie>();
        Frames(0.02f);
        // One frame sets the emission rate to 600.
        Assert.Equal(600, rain.emission.rateOverTime.constantMax);
        pluie.StartCoroutine(pluie.Stop_Rain());
        // Stop_Rain runs for 50 frames of 0.02 s, after which the rate is about 575, within 1.
        Frames(1);
        Assert.Equal(575, rain.emission.rateOverTime.constantMax, 1f);
    }

    [Fact]
    public void Rain_StaysOffInLevisModeUntilBreakStopRainFalse()
    {
        // Level L3 marked ACTIVE under L3levis keeps the rain object inactive over five frames and
        // sets saved.
        PlayerPrefs.SetString("nameOfLevel", "L3");
        PlayerPrefs.SetString("L3levis", "ACTIVE");
        ParticleSystem rain = Make("Rain").AddComponent<ParticleSystem>();
        Pluie pluie = rain.gameObject.AddComponent<Pluie>();
        Frames(0.1f);
        Assert.False(rain.gameObject.activeInHierarchy);
        Assert.True(pluie.saved);
        // break_stop_rain with no argument drops the rate to 0, while passing false restores 600
        // at once, with no frame in between.
        pluie.break_stop_rain();
        Frames(0.1f);
        Assert.Equal(0, rain.emission.rateOverTime.constantMax);
        pluie.break_stop_rain(false);
        Assert.Equal(600, rain.emission.rateOverTime.constantMax);
    }

    [Fact]
    public void Rain_FadeIsBrokenByBreakStopRainAndOnlyAFadeIsSavedByBreakRain()
    {
        ParticleSystem rain = Make("Rain").AddComponent<ParticleSystem>();
        Pluie pluie = rain.gameObject.AddComponent<Pluie>();
        Frames(0.02f);
        pluie.StartCoroutine(pluie.Stop_Rain());
        // Half of the fade runs before break_stop_rain interrupts it, and after another 0.5 s the
        // rate is back at 600 rather than lower.
        Frames(0.5f);
        pluie.break_stop_rain();
        Frames(0.5f);
        Assert.Equal(600, rain.emission.rateOverTime.constantMax);
        // With no fade running, break_rain clears saved and sets the rate to 0; called right after
        // a fade starts, it sets saved.
        pluie.break_rain();
        Assert.False(pluie.saved);
        Assert.Equal(0, rain.emission.rateOverTime.constantMax);
        pluie.StartCoroutine(pluie.Stop_Rain());
        pluie.break_rain();
        Assert.True(pluie.saved);
    }

    [Fact]
    public void ActivateParticle_SetsEmissionAtStartAndOnEachEnable()
    {
        ParticleSystem sparks = Make("Sparks").AddComponent<ParticleSystem>();
        sparks.gameObject.AddComponent<activateParticle>().type = true;
        Frames(0.02f);
        Assert.False(sparks.emission.enabled);
        // EmissionModule is a struct, so setting enabled on this copy must still reach sparks, as
        // Unity's module handles do.
        ParticleSystem.EmissionModule emission = sparks.emission;
        emission.enabled = true;
        // Deactivating and reactivating the object turns emission off again, so activateParticle
        // applies its setting on each enable and not only at start.
        sparks.gameObject.SetActive(false);
        sparks.gameObject.SetActive(true);
        Assert.False(sparks.emission.enabled);
    }

    [Fact]
    public void ParticuleScale_FacesXBySignAndKeepsYPositive()
    {
        GameObject dust = Make("Dust");
        dust.transform.localScale = new Vector3(2, -3, 4);
        particule_scale scale = Make("Emitter").AddComponent<particule_scale>();
        scale.is_object = new[] { dust };
        // recals(0) makes the x scale negative and recals(0.5f) makes it positive, keeping the
        // magnitude 2; y becomes 3 both times and z stays 4.
        scale.recals(0);
        Assert.Equal(new Vector3(-2, 3, 4), dust.transform.localScale);
        scale.recals(0.5f);
        Assert.Equal(new Vector3(2, 3, 4), dust.transform.localScale);
    }
}
