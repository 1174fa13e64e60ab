/*
 * Moves a transform along waypoints taken from the children of "Paths". The route starts at the
 * waypoint named one less than the target level and ends at the waypoint named with the level.
 * move starts the movin coroutine, which eases the object toward one waypoint at a time with Lerp.
 * Waypoint names choose the speed, a scale change and whether facing may flip. For "img_poule" one
 * of the three body parts is shown by travel direction; for "MainCamera" its touchcount is off
 * during the trip.
 */
using UnityEngine;
using System.Collections;

public class Move_Poule_World_map : MonoBehaviour
{

    /// <summary>
    /// Filled with every transform under "Paths", the root itself first since
    /// GetComponentsInChildren includes it; the root's name holds "P", so the level searches skip
    /// it.
    /// </summary>
    public Transform[] paths;           //The paths the object should take
    /// <summary>
    /// Filled by movin from the children of "corp (1)"; Set_Orientation, Set_Image and change_bool
    /// index it, so they only work after movin has set it for "img_poule".
    /// </summary>
    public GameObject[] body = new GameObject[3]; 

    void Start()
    {
        // Re-init all paths in scene
        paths = GameObject.Find("Paths").GetComponentsInChildren<Transform>();
    }

    public void move(Transform obj , int level)
    {
        StartCoroutine(movin(obj, level));
    }

    /// <summary>
    /// Returns the index of the first waypoint whose name has neither "P" nor "_" and parses to
    /// level - 1, or 0 if none does; every name without those letters must be an integer or
    /// int.Parse throws.
    /// </summary>
    int Get_Path(int level)
    {
        // Re-init all paths in scene
        if (paths.Length < 534)
        {
            paths = GameObject.Find("Paths").GetComponentsInChildren<Transform>();
        }

        for(int i = 0 ; i < paths.Length ; i++)
        {
            if (!paths[i].name.Contains("P") && !paths[i].name.Contains("_") && int.Parse(paths[i].name) == level - 1)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same test as Get_Path, but it matches the name equal to level and starts at k, so a found
    /// end lies at or after the start; 0 comes back when none matches.
    /// </summary>
    int Get_End(int level, int k)
    {
        for (int i = k; i < paths.Length; i++)
        {
            if (!paths[i].name.Contains("P") && !paths[i].name.Contains("_") && int.Parse(paths[i].name) == level )
            {
                return i;
            }
        }
        return 0;
    }

    IEnumerator movin(Transform obj , int level)
    {
        int initial;
        int end;
        GameObject effect;

        initial = Get_Path(level);
        end = Get_End(level, initial);

        // The effect is hidden and moved to the end waypoint at once, then shown after the
        // one-second pause.
        effect = GameObject.Find("Stars_effect");
        if (effect)
        {
            effect.SetActive(false);
            effect.transform.position = paths[end].transform.position;
        }

        if (obj.name == "MainCamera")
        {
            obj.gameObject.GetComponent<touchcount>().enabled = false;
            obj.gameObject.GetComponent<touchcount>().is_waiting = true;
        }

        yield return new WaitForSeconds(1.0f);

        if (effect)
            effect.SetActive(true);

        if (obj.name == "img_poule")
        {
            for (int i = 0; i < 3; i++)
                body[i] = obj.Find("corp (1)").GetChild(i).gameObject;
            body[0].transform.Find("roue").GetComponent<roue_rotation>().move = true;
        }

        // Each waypoint from initial onward is a target in turn; reaching paths[end] ends the
        // coroutine, so waypoints past it are never visited.
        for (int j = initial ; j < paths.Length; j++)
        {
            float pos_z = obj.position.z;
            Transform pos_end = paths[end];

            //If you are close enough - stop!
            while (Mathf.Abs(obj.position.x - paths[j].position.x) > (paths[j] == pos_end ? 0.05f : 0.1f) || Mathf.Abs(obj.position.y - paths[j].position.y) > (paths[j] == pos_end ? 0.05f : 0.1f))
            {

                // Arrival needs both axes within 0.1 of the waypoint, or within 0.05 at the end
                // one, so the distance Set_Speed divides by is never zero here.
                Set_Orientation(j, obj);

                float speed = Set_Speed(j, obj);

                Set_Scale(j, obj, speed);

                //Otherwise continue
                obj.position = Vector3.Lerp(obj.position, paths[j].position, speed);
                // Lerp also moves z; it is put back to the value read before this waypoint so
                // depth stays fixed.
                obj.position = new Vector3(obj.position.x, obj.position.y, pos_z);

                if (obj.name=="img_poule")
                {
                    Set_Image(obj.position, paths[j].position);
                }

                yield return 0;
            }

            // At the end the sideways body part comes back and the wheel stops, or the camera gets
            // its touch input back.
            if (paths[j] == paths[end])
            {
                if (obj.name == "img_poule")
                {
                    change_bool(true , false , false);
                    body[0].transform.Find("roue").GetComponent<roue_rotation>().move = false;
                }
                else if (obj.name == "MainCamera")
                {
                    obj.gameObject.GetComponent<touchcount>().enabled = true;
                    obj.gameObject.GetComponent<touchcount>().is_waiting = false;
                }
                yield break;
            }

        }
    }

    // Set the orientation of the object
    void Set_Orientation (int j , Transform obj)
    {
        // Positive x scale goes with moving right: a target more than 0.1 to the right with
        // negative scale, or to the left with positive scale, flips the sign. This happens only at
        // waypoints without "S" and only while body[0]'s first child is active.
        if (obj.name == "img_poule" && !paths[j].name.Contains("S"))
        {
            if ((obj.position.x < paths[j].position.x - 0.1f && obj.localScale.x < 0) || (obj.position.x > paths[j].position.x + 0.1f && obj.localScale.x > 0))
            {
                if (body[0].transform.GetChild(0).gameObject.activeInHierarchy ) 
                {
                    obj.localScale = new Vector3(-obj.localScale.x, obj.localScale.y , obj.localScale.z);
                }
            }
        }
    }

    /// <summary>
    /// body[0] is switched through its children's SetActive, body[1] and body[2] through their own
    /// SpriteRenderers and those of their direct children.
    /// </summary>
    void change_bool(bool first , bool second , bool third)
    {
        foreach (Transform child in body[0].transform)
        {
            child.gameObject.SetActive(first);
        }

        body[1].GetComponent<SpriteRenderer>().enabled = second;
        foreach (Transform child in body[1].transform)
        {
            child.GetComponent<SpriteRenderer>().enabled = second;
        }

        body[2].GetComponent<SpriteRenderer>().enabled = third;
        foreach (Transform child in body[2].transform)
        {
            child.GetComponent<SpriteRenderer>().enabled = third;
        }

    }

    /// <summary>
    /// dir points from the target back to the object, so going from (0,1) to (0,0) gives a unit y
    /// of 1 and shows body[2]; y at or below -0.7 shows body[1], anything flatter body[0].
    /// </summary>
    void Set_Image(Vector2 obj , Vector2 target)
    {
        Vector3 dir;
        dir = (obj - target);
        Vector3 vect_dir = dir / dir.magnitude;
        if (vect_dir.y >= 0.7f)
        {
            change_bool(false, false, true);
        }
        else if (vect_dir.y <= -0.7f)
        {
            change_bool(false, true, false);
        }
        else
        {
            change_bool(true, false, false);
        }
    }

    /// <summary>
    /// "Spec_m" shrinks toward zero at twice the move fraction, "Spec_p" heads for 0.35 and
    /// "Spec_j" for 0.6 at half of it, both keeping the sign of x so facing survives; other names
    /// leave scale alone.
    /// </summary>
    void Set_Scale(int j, Transform obj, float speed)
    {
        if (paths[j].name.Contains("Spec_m"))
        {
            obj.localScale = Vector3.Lerp(obj.localScale, Vector3.zero , speed * 2.0f);
        }

        else if (paths[j].name.Contains("Spec_p"))
        {
            obj.localScale = Vector3.Lerp(obj.localScale, new Vector3( (obj.localScale.x > 0 ? 0.35f : -0.35f), 0.35f, 1), speed * 2.0f);
        }

        else if (paths[j].name.Contains("Spec_j"))
        {
            obj.localScale = Vector3.Lerp(obj.localScale, new Vector3((obj.localScale.x > 0 ? 0.6f : -0.6f), 0.6f, 1), speed / 2.0f);
        }

    }

    /// <summary>
    /// The fraction is 2 * deltaTime / distance, so each Lerp step covers 2 units per second
    /// whatever the distance: at 4 units and 0.02 s it is 0.01, a 0.04 step. Names with "v" double
    /// this, names with "r" halve it, and "v" is tested first.
    /// </summary>
    float Set_Speed(int j , Transform obj)
    {
        float distance = Vector2.Distance(obj.transform.position, paths[j].position);
        float speed = 2.0f * Time.deltaTime / distance;

        if (paths[j].name.Contains("v"))
        {
            speed = 4.0f * Time.deltaTime / distance;
        }

        else if (paths[j].name.Contains("r"))
        {
            speed = 1 * Time.deltaTime / distance;
        }

        return speed;
    }
}
