/*
 * Player state read by pieceDetector: sous_leau while the player is under water.
 */
using UnityEngine;

public class water_info : MonoBehaviour {

    public bool sous_leau;
}
