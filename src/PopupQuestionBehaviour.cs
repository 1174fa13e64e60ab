/*
 * Holds the callback handed over by PopupHandler. Call runs it and then closes the top popup
 * through the handler on "PopupPanel"; ClosePop only closes. Call needs a non-null callback.
 */
using UnityEngine;

public class PopupQuestionBehaviour : MonoBehaviour
{
    toExecuteIfYes func;

    public void setupFunc(toExecuteIfYes function)
    {
        func = function;
    }

    public void Call()
    {
        func();
        GameObject.Find("PopupPanel").GetComponent<PopupHandler>().popupClosed();
    }

    public void ClosePop()
    {
        GameObject.Find("PopupPanel").GetComponent<PopupHandler>().popupClosed();
    }
}
