/*
 * Copies overlap with layer 12 colliders into the parent's update_info.inplat: set on entry,
 * cleared on exit. Leaving any one such collider clears it.
 */
using UnityEngine;

public class PlatformDetector : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.layer == 12)
        {
            transform.parent.GetComponent<update_info>().inplat = true;
        }
    }

    void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.gameObject.layer == 12)
        {
            transform.parent.GetComponent<update_info>().inplat = false;
        }
    }

}
