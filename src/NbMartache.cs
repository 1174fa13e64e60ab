/*
 * Shows "x" plus the stored nb_martache count each frame, or an infinity sign once a goldMartache
 * key exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class NbMartache : MonoBehaviour {

	void Update () {
        if (!PlayerPrefs.HasKey("goldMartache"))
        {
            GetComponent<Text>().text = "x" + PlayerPrefs.GetInt("nb_martache");
        }
        else
        {
            GetComponent<Text>().text = "∞";
        }
	}

}
