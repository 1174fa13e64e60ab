/*
 * Moves coins, large coins and rubies that enter this trigger to layer 4 while the parent's
 * water_info reports sous_leau; matching is by exact clone name.
 */
using UnityEngine;

public class pieceDetector : MonoBehaviour {


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "piece pile(Clone)" || col.name == "grosse_piece_face(Clone)" || col.name=="Rubis(Clone)")
        {
            if (transform.parent.GetComponent<water_info>().sous_leau)
            {
                col.gameObject.layer = 4;
            }
        }
    }
}
