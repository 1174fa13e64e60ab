/*
 * A secret block: masse_desac hides the given block, and with all_secret every "secret"-tagged
 * object.
 */
using UnityEngine;

public class secret_block : MonoBehaviour {

    public void masse_desac(GameObject block, bool all_secret)
    {
        block.SetActive(false);

        if (all_secret)
        {
            foreach (GameObject s in GameObject.FindGameObjectsWithTag("secret"))
                s.SetActive(false);
        }
    }
}
