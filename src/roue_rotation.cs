/*
 * Turns the wheel about z each frame while move is set, which Move_Poule_World_map does during a
 * trip.
 */
using UnityEngine;

public class roue_rotation : MonoBehaviour {

    public bool move;

    void Update()
    {
        if (move)
            transform.Rotate(0, 0, Time.deltaTime);
    }
}
