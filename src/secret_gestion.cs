/*
 * Each physics step that a "secret"-tagged collider overlaps, passes it and the parent's
 * update_info.all_secret to its secret_block.masse_desac.
 */
using UnityEngine;

public class secret_gestion : MonoBehaviour {

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "secret")
        {

            other.gameObject.GetComponent<secret_block>().masse_desac(other.gameObject, transform.parent.GetComponent<update_info>().all_secret);
        }
    }
}
