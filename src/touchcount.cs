/*
 * Touch input on the camera; is_waiting is set while Move_Poule_World_map moves the camera.
 */
using UnityEngine;

public class touchcount : MonoBehaviour {

    public bool is_waiting;
}
