/*
 * Switches the child "Point light" by what overlaps this trigger. A layer 9 collider whose name
 * lacks "secret" turns it off while its x scale exceeds 0.3 and on otherwise. A layer 22 collider
 * turns it on, and a layer 9 non-secret collider leaving turns it back on.
 */
using UnityEngine;

public class Torch_Trigger : MonoBehaviour {

    GameObject light_var;
    const short secret = 9;

	// Use this for initialization
	void Start () {
        light_var = transform.Find("Point light").gameObject;

	}

    /// <summary>
    /// With several overlapping colliders, the last callback in a physics step decides the light's
    /// state.
    /// </summary>
    void OnTriggerStay2D (Collider2D colid)
    {
        if (colid.gameObject.layer == secret && !(colid.name.Contains("secret")))
        {
            if (colid.transform.localScale.x > 0.3f)
                light_var.SetActive(false);
            else
                light_var.SetActive(true);
        }

        if (colid.gameObject.layer == 22)
        {
            light_var.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D colid)
    {
        if (colid.gameObject.layer == secret && !(colid.name.Contains("secret")))
        {
            light_var.SetActive(true);
        }
    }
}
