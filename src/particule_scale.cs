/*
 * recals sets the x scale of each listed object to match the sign of number: positive above zero,
 * negative for zero or below. The y scale is forced positive and z is kept.
 */
using UnityEngine;

public class particule_scale : MonoBehaviour {

    public GameObject[] is_object;

    public void recals(float number)
    {
        for (int i = 0; i < is_object.Length; i++)
        {
            if (number > 0)
                is_object[i].transform.localScale = new Vector3(Mathf.Abs(is_object[i].transform.localScale.x), Mathf.Abs(is_object[i].transform.localScale.y), is_object[i].transform.localScale.z);
            else
                is_object[i].transform.localScale = new Vector3(-Mathf.Abs(is_object[i].transform.localScale.x), Mathf.Abs(is_object[i].transform.localScale.y), is_object[i].transform.localScale.z);
        }
    }
}
