/*
 * Sets this Text once, at Start, to the French, English or Chinese string by the stored language,
 * and shrinks the font for Chinese.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translate : MonoBehaviour {

    public string français;
    public string english;
    public string chinese;

    void Start()
    {
        // Inspector strings hold a literal backslash-n; it is turned into a real line break.
        français = français.Replace("\\n", "\n");
        english = english.Replace("\\n", "\n");
        chinese = chinese.Replace("\\n", "\n");


        // Any language other than français or english, including a missing key, shows the chinese
        // string.
        GetComponent<Text>().text =

            PlayerPrefs.GetString("language") == "français" ? français : ((PlayerPrefs.GetString("language") == "english") ? english : chinese);
            

        if (PlayerPrefs.GetString("language") == "chinese") // Chinese
        {
            GetComponent<Text>().fontSize = GetComponent<Text>().fontSize - 5;
        }

        // Together with the step above, Chinese loses 35 points for labels whose French text is
        // "Info" or "ok" and 15 otherwise: a size 60 "ok" ends at 25.
        if (PlayerPrefs.GetString("language") == "chinese")
        {
            if (français == "Info" || français == "ok")
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize - 30;
            }
            else
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize - 10;
            }
        }
    }
}
