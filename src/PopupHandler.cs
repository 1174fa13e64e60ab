/*
 * Shows popups one at a time from a queue. popupCall builds a popup from a Resources prefab, moves
 * the given text and image elements into its content panel and enqueues it inactive. Update
 * activates the head of the queue when nothing is shown. The head stays queued while visible,
 * until popupClosed, reached from PopupQuestionBehaviour, removes and destroys it and shows the
 * next one. The handler persists across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PopupHandler : MonoBehaviour {

    /// <summary>
    /// True while the head of popupQueue is active; cleared only when popupClosed empties the
    /// queue.
    /// </summary>
    bool popupDisplayed;
    public Queue<GameObject> popupQueue = new Queue<GameObject>();
    /// <summary>
    /// typeref 0 marks a Text element and 1 an Image element; other values are skipped when a popup
    /// is built.
    /// </summary>
    public struct PopupElem
    {
        //Quand on appelle le popup, on doit appeler des elements a le rentrer
        //Quelque soit les elements(i : image ou t : text), on a besoin d'une place pour
        //Poser des Image ou du Text

        public int typeref;
        public GameObject elem;

        public PopupElem(int val, GameObject obj)
        {
            typeref = val;
            elem = obj;
        }
    }


    // Use this for initialization
    void Start()
    {
        popupDisplayed = false;
        // The queue is replaced by an empty one here, so anything enqueued before Start is lost.
        popupQueue = new Queue<GameObject>();
        DontDestroyOnLoad(this);
        
    }

    void Update()
    {
        if (popupQueue == null)
        {
            print("bla");
        }
        if (!popupDisplayed)
        {
            // Only the head is activated; it stays in the queue until popupClosed.
            if (popupQueue.Count != 0)
            {
                displayTopPopup();
            }
        }
    }

    void displayTopPopup()
    {
        GameObject popup = popupQueue.Peek();
        popup.SetActive(true);
        popupDisplayed = true;
    }

    /// <summary>
    /// popupType 0 builds a Popup2 popup, 1 a Popup1 question popup that receives func; any other
    /// value builds nothing.
    /// </summary>
    public void popupCall (List<PopupElem> list , int width , int height, int popupType , toExecuteIfYes func = null)
    {
        switch (popupType)
        {
            case (0):
                CreateClassicPopup(list, width, height);
                break;
            case (1):
                CreateQuestionPopup(list, width, height, func);
                break;
        }
    }

    void CreateClassicPopup(List<PopupElem> list, int width, int height)
    {
        GameObject res = (GameObject)Instantiate(Resources.Load("Popup2"));
        // Child 1 of the prefab is the content panel: it is sized to width by height and every
        // element is parented to it.
        RectTransform rect = res.transform.GetChild(1).GetComponent<RectTransform>();

        rect.sizeDelta = new Vector2(width, height);

        float posx;
        float posy;

        // Stays inactive until it reaches the head of the queue and Update or popupClosed shows
        // it.
        res.SetActive(false);
        RectTransform t;
        foreach (var elem in list)
        {
            switch (elem.typeref)
            {
                case (0):
                    Text a = elem.elem.GetComponent<Text>();

                    // The anchored position is read before SetParent and written back after,
                    // because reparenting keeps the world position and would move the element
                    // within the panel.
                    t = a.GetComponent<RectTransform>();
                    posx = t.anchoredPosition.x;
                    posy = t.anchoredPosition.y;
                    a.transform.SetParent(rect);
                    a.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, posy);
                    break;

                case (1):
                    Image b = elem.elem.GetComponent<Image>();

                    t = b.GetComponent<RectTransform>();
                    posx = t.anchoredPosition.x;
                    posy = t.anchoredPosition.y;
                    b.transform.SetParent(rect);
                    b.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, posy);
                    break;
            }
        }
        res.transform.localScale = new Vector3(1, 1, 1);

        popupQueue.Enqueue(res);
    }

    void CreateQuestionPopup(List<PopupElem> list, int width, int height , toExecuteIfYes func)
    {
        GameObject res = (GameObject)Instantiate(Resources.Load("Popup1"));
        RectTransform rect = res.transform.GetChild(1).GetComponent<RectTransform>();

        rect.sizeDelta = new Vector2(width, height);

        float posx;
        float posy;

        res.SetActive(false);
        RectTransform t;
        foreach (var elem in list)
        {
            switch (elem.typeref)
            {
                case (0):
                    Text a = elem.elem.GetComponent<Text>();

                    t = a.GetComponent<RectTransform>();
                    posx = t.anchoredPosition.x;
                    posy = t.anchoredPosition.y;
                    a.transform.SetParent(rect);
                    a.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, posy);

                    break;

                case (1):
                    Image b = elem.elem.GetComponent<Image>();

                    t = b.GetComponent<RectTransform>();
                    posx = t.anchoredPosition.x;
                    posy = t.anchoredPosition.y;
                    b.transform.SetParent(rect);
                    b.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, posy);

                    break;

            }
        }

        // The question behaviour sits on the content panel's first child and keeps func so its
        // Call can run it before closing.
        res.transform.GetChild(1).GetChild(0).GetComponent<PopupQuestionBehaviour>().setupFunc(func);
        res.transform.localScale = new Vector3(1, 1, 1);

        popupQueue.Enqueue(res);
    }

    public void popupClosed()
    {
        // Needs a non-empty queue, since Dequeue throws on an empty one; the closed popup is
        // destroyed only after the next one is shown.
        GameObject closed = popupQueue.Dequeue();

        if (popupQueue.Count > 0)
        {
            displayTopPopup();
        }

        if (popupQueue.Count == 0)
        {
            popupDisplayed = false;
        }

        Destroy(closed);
    }


    /// <summary>
    /// Builds a Text element from the TextElem prefab with the given message, size and anchored
    /// position, for a popupCall list.
    /// </summary>
    public PopupElem create_text(string message, int font_size, Vector3 pos)
    {

        GameObject text_create = Resources.Load("TextElem") as GameObject;
        text_create = Instantiate(text_create);
        text_create.GetComponent<Text>().text = message;
        text_create.GetComponent<Text>().fontSize = font_size;
        text_create.GetComponent<RectTransform>().anchoredPosition = pos;

        return (new PopupElem(0, text_create));
    }

    /// <summary>
    /// Builds an Image element from the ImageElem prefab with the given sprite; size becomes the
    /// element's sizeDelta.
    /// </summary>
    public PopupElem create_image(Sprite image, Vector3 size, Vector3 pos)
    {

        GameObject image_create = Resources.Load("ImageElem") as GameObject;
        image_create = Instantiate(image_create);
        image_create.GetComponent<Image>().sprite = image;
        image_create.GetComponent<RectTransform>().sizeDelta = size;
        image_create.GetComponent<RectTransform>().anchoredPosition = pos;

        return (new PopupElem(1, image_create));
    }
}
