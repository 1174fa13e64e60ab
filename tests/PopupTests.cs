/*
 * Popups: PopupHandler's queue with its prefabs from Resources, and PopupQuestionBehaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests : SceneTest
{
    PopupHandler handler;

    /// <summary>
    /// Each test gets a fresh handler that has already run one frame before any popup is queued.
    /// </summary>
    public PopupTests()
    {
        handler = Make("PopupPanel").AddComponent<PopupHandler>();
        Frames(0.02f);
    }

    static PopupQuestionBehaviour Buttons(GameObject popup)
    {
        // The popup's second child is its panel, and the panel's first child carries the buttons'
        // PopupQuestionBehaviour.
        return popup.transform.GetChild(1).GetChild(0).GetComponent<PopupQuestionBehaviour>();
    }

    [Fact]
    public void Popups_AreShownOneAtATimeInOrderAndCallRunsTheCallback()
    {
        bool yes = false;
        Sprite star = new Sprite();
        // The third argument picks the kind of popup: 0 for this classic one, 1 for the question
        // popup with a callback on the next line.
        handler.popupCall(new List<PopupHandler.PopupElem> { handler.create_text("Bravo", 40, new Vector3(0, 50, 0)) }, 400, 200, 0);
        handler.popupCall(new List<PopupHandler.PopupElem> { handler.create_image(star, new Vector3(64, 64, 0), new Vector3(0, -40, 0)) }, 300, 150, 1, () => yes = true);
        // Both popups are in the queue as objects right after popupCall, before any frame runs,
        // and only the head of the queue is shown.
        GameObject classic = handler.popupQueue.Peek();
        Frames(0.02f);
        Assert.True(classic.activeInHierarchy);
        RectTransform panel = classic.transform.GetChild(1).GetComponent<RectTransform>();
        Assert.Equal(400, panel.sizeDelta.x);
        Text text = panel.GetChild(1).GetComponent<Text>();
        Assert.Equal("Bravo", text.text);
        Assert.Equal(50, text.GetComponent<RectTransform>().anchoredPosition.y);
        GameObject question = handler.popupQueue.ToArray()[1];
        Assert.False(question.activeInHierarchy);

        Buttons(classic).ClosePop();
        // A destroyed GameObject converts to false, so ClosePop removes the popup at once and the
        // next one is active without a frame in between.
        Assert.False(classic);
        Assert.True(question.activeInHierarchy);
        // The image element is the panel's second child and carries the sprite given to
        // create_image.
        Assert.Same(star, question.transform.GetChild(1).GetChild(1).GetComponent<Image>().sprite);
        Buttons(question).Call();
        Assert.True(yes);
        Assert.Empty(handler.popupQueue);
    }

    [Fact]
    public void ClosePop_ClosesWithoutTheCallback()
    {
        bool yes = false;
        // An empty element list still builds the question popup with its buttons.
        handler.popupCall(new List<PopupHandler.PopupElem>(), 300, 150, 1, () => yes = true);
        Frames(0.02f);
        Buttons(handler.popupQueue.Peek()).ClosePop();
        Assert.False(yes);
        Assert.Empty(handler.popupQueue);
    }
}
