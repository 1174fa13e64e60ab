/*
 * Toggles a 0/1 PlayerPrefs flag under the key given to mute and applies it to audio sources found
 * by name; each frame the button shows the matching on/off sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class Mute : MonoBehaviour {

    public Sprite[] on_off;
    AudioSource[] son;
    GameObject[] lave;

    public void mute(string muted)
    {
        // A missing key reads as 0, so the first call stores 1, which mutes.
        PlayerPrefs.SetInt(muted, PlayerPrefs.GetInt(muted) == 0 ? 1 : 0);

        if (muted == "Sound")
        {
            son = GameObject.Find("music").GetComponents<AudioSource>();
            foreach (AudioSource s in son)
                s.mute = PlayerPrefs.GetInt(muted) == 0 ? false : true;

            GameObject.Find("ambient").GetComponent<AudioSource>().mute = PlayerPrefs.GetInt(muted) == 0 ? false : true;

            // The "lave" objects are looked up on first need and then reused; the AudioSource sits
            // on each one's second child.
            if (GameObject.Find("Slave_B_6_6(Clone)"))
            {
                if (lave == null)
                    lave = GameObject.FindGameObjectsWithTag("lave");

                foreach (GameObject l in lave)
                    l.transform.GetChild(1).GetComponent<AudioSource>().mute = PlayerPrefs.GetInt(muted) == 0 ? false : true;
            }
        }

        if (muted == "Music")
        {
            GameObject.Find("realMusic").GetComponent<AudioSource>().mute = PlayerPrefs.GetInt(muted) == 0 ? false : true;
        }
    }

    void Update()
    {
        // The key read here is this object's own name, so it must match the key passed to mute,
        // and on_off needs two sprites.
        GetComponent<Image>().sprite = on_off[PlayerPrefs.GetInt(gameObject.name)];
    }
}
