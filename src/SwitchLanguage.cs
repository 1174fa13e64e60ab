/*
 * Stores the chosen language name: Translate2 labels pick it up on the next frame, Translate
 * labels only at their next Start.
 */
using UnityEngine;

public class SwitchLanguage : MonoBehaviour {

	public void switch_language(string language)
    {
        PlayerPrefs.SetString("language", language);
    }
}
