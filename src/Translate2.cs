/*
 * Like Translate, but it re-applies the language every frame, so a switch shows at once, and it
 * steps the font size toward a target over several frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translate2 : MonoBehaviour {

    public string français;
    public string english;
    public string chinese;

    int size;
    Text text;

    public bool resize;

	// Use this for initialization
	void Start () {
        français = français.Replace("\\n", "\n");
        english = english.Replace("\\n", "\n");
        // The size at Start is the reference that Chinese shrinks from and other languages return
        // to.
        size = GetComponent<Text>().fontSize;
        chinese = chinese.Replace("\\n", "\n");
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        text.text = 

            PlayerPrefs.GetString("language") == "français" ? français : ((PlayerPrefs.GetString("language") == "english") ? english : chinese);


        // Chinese shrinks by 5 per frame with resize, or by 10 without, while above size - 10:
        // from 50, resize goes to 45 then 40, otherwise straight to 40.
        if (PlayerPrefs.GetString("language") == "chinese" && text.fontSize > size - 10 )
        {
            if (resize)
                text.fontSize = text.fontSize - 5;
            else
                text.fontSize = text.fontSize - 10;
        }
        else if (PlayerPrefs.GetString("language") == "français" && text.fontSize > 130 && !resize)
        {
            // French above 130 without resize drops 10 per frame until at or below 130; in other
            // non-Chinese cases a reference size below 130 is restored.
            text.fontSize = text.fontSize - 10;
        }
        else if (PlayerPrefs.GetString("language") != "chinese" && size < 130)
            text.fontSize = size;
	}
}
