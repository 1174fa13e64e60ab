/*
 * The callback that a question popup runs when PopupQuestionBehaviour.Call is pressed.
 */
public delegate void toExecuteIfYes();
