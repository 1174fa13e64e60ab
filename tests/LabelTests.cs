/*
 * Labels and looks: SwitchLanguage with Translate and Translate2, sorting_layer and
 * sprite_animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LabelTests : SceneTest
{
    /// <summary>
    /// Each label starts as a bare Text at the origin with the given font size, and the translation
    /// scripts are added on top of it.
    /// </summary>
    Text Label(int size)
    {
        Text text = Make("Label").AddComponent<Text>();
        text.fontSize = size;
        return text;
    }

    /// <summary>
    /// Only the French text varies between tests; the English and Chinese texts are fixed so that
    /// the expected strings below match them.
    /// </summary>
    Text Translated(string français, int size)
    {
        Text text = Label(size);
        Translate t = text.gameObject.AddComponent<Translate>();
        t.français = français;
        // The doubled backslash leaves a backslash and an n in the field, while the assertion
        // expects a real line break, so Translate is expected to turn that pair into a newline.
        t.english = "Hello\\nyou";
        t.chinese = "你好";
        return text;
    }

    Translate2 Live(int size, bool resize)
    {
        Text text = Label(size);
        Translate2 t = text.gameObject.AddComponent<Translate2>();
        t.français = "Salut";
        t.english = "Hello";
        t.chinese = "你好";
        t.resize = resize;
        return t;
    }

    [Fact]
    public void Translate_SetsTheTextOnceAtStart()
    {
        PlayerPrefs.SetString("language", "english");
        Text text = Translated("Salut", 60);
        // Frames rounds seconds over 0.02 to a count of steps, so 0.02 runs one frame and 0.04
        // runs two.
        Frames(0.02f);
        Assert.Equal("Hello\nyou", text.text);
        // Changing the saved language after the first frame must leave the label alone, because
        // Translate applies the language only at start.
        PlayerPrefs.SetString("language", "français");
        Frames(0.02f);
        Assert.Equal("Hello\nyou", text.text);
    }

    /// <summary>
    /// An empty language setting still gives the Chinese text but keeps size 60, while a Chinese
    /// setting shrinks the font to 45 with français "Salut" and to 25 with "ok".
    /// </summary>
    [Theory]
    [InlineData("chinese", "ok", 25)]
    [InlineData("chinese", "Salut", 45)]
    [InlineData("", "Salut", 60)]
    public void Translate_ShowsChineseForOtherLanguagesAndShrinksItsFont(string language, string français, int size)
    {
        PlayerPrefs.SetString("language", language);
        Text text = Translated(français, 60);
        Frames(0.02f);
        Assert.Equal("你好", text.text);
        Assert.Equal(size, text.fontSize);
    }

    [Fact]
    public void SwitchLanguage_ShowsOnTheNextFrameOfTranslate2()
    {
        PlayerPrefs.SetString("language", "chinese");
        Text text = Live(50, false).GetComponent<Text>();
        // Two frames bring the Chinese label from 50 to 40, although resize is false here.
        Frames(0.04f);
        Assert.Equal(40, text.fontSize);
        // SwitchLanguage sits on an object of its own, yet one frame later Translate2 shows the
        // French text and is back at the starting size of 50.
        Make("Flags").AddComponent<SwitchLanguage>().switch_language("français");
        Frames(0.02f);
        Assert.Equal("Salut", text.text);
        Assert.Equal(50, text.fontSize);
    }

    /// <summary>
    /// Each frame checks one size: the Chinese case with resize drops by 5 a frame, the French case
    /// without it drops by 10, and both stop changing after two frames.
    /// </summary>
    [Theory]
    [InlineData("chinese", true, 50, new[] { 45, 40, 40 })]
    [InlineData("français", false, 150, new[] { 140, 130, 130 })]
    public void Translate2_StepsTheFontEachFrame(string language, bool resize, int size, int[] sizes)
    {
        PlayerPrefs.SetString("language", language);
        Text text = Live(size, resize).GetComponent<Text>();
        foreach (int expected in sizes)
        {
            Frames(0.02f);
            Assert.Equal(expected, text.fontSize);
        }
    }

    [Fact]
    public void SortingLayer_SetsTheRenderersLayerAndOrder()
    {
        SkinnedMeshRenderer skin = Make("Skin").AddComponent<SkinnedMeshRenderer>();
        sorting_layer sorting = skin.gameObject.AddComponent<sorting_layer>();
        sorting.sortingLayerName = "Foreground";
        sorting.sortingOrder = 3;
        // One frame is enough for sorting_layer to copy both values onto the SkinnedMeshRenderer
        // on its object.
        Frames(0.02f);
        Assert.Equal("Foreground", skin.sortingLayerName);
        Assert.Equal(3, skin.sortingOrder);
    }

    [Fact]
    public void SpriteAnimation_StepsEveryTimersSecondsAndWraps()
    {
        SpriteRenderer flag = Make("Flag").AddComponent<SpriteRenderer>();
        sprite_animation animation = flag.gameObject.AddComponent<sprite_animation>();
        animation.sprites = new[] { new Sprite(), new Sprite() };
        animation.timers = 0.5f;
        // Host.Step is called directly to set the time exactly: at 0.25 s no sprite is set yet, at
        // 0.5 s the second sprite shows, and 0.5 s later it wraps back to the first.
        Host.Step(0.25f);
        Assert.Null(flag.sprite);
        Host.Step(0.25f);
        Assert.Same(animation.sprites[1], flag.sprite);
        Host.Step(0.5f);
        Assert.Same(animation.sprites[0], flag.sprite);
    }
}
