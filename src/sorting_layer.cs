/*
 * Applies the inspector sorting layer name and order to the SkinnedMeshRenderer once at Start.
 */
using UnityEngine;

public class sorting_layer : MonoBehaviour {

    public int sortingOrder;
    public string sortingLayerName;

    void Start()
    {
        GetComponent<SkinnedMeshRenderer>().sortingLayerName = sortingLayerName;
        GetComponent<SkinnedMeshRenderer>().sortingOrder = sortingOrder;

    }
}
