/*
 * Restores purchases from the store: each owned product sets the PlayerPrefs key of its id, so
 * "goldMartache" gives NbMartache its infinity sign.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour {

    public void RestorePurchase()
    {
        string[] owned = Store.instance.RestoreTransactions();

        foreach (string id in owned)
            PlayerPrefs.SetInt(id, 1);

        Debug.Log(owned.Length == 0 ? "RestorePurchase: no purchase to restore" : "RestorePurchase: restored " + string.Join(", ", owned));
    }
}
