/*
 * Player state read and written by its child detectors: inplat while on a layer 12 platform, and
 * all_secret, handed to secret_block.masse_desac.
 */
using UnityEngine;

public class update_info : MonoBehaviour {

    public bool inplat;
    public bool all_secret;
}
