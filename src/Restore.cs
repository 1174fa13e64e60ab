/*
 * Forwards a button press to RestorePurchase on the object named "IAPManager".
 */
using UnityEngine;

public class Restore : MonoBehaviour {

	public void Call()
    {
        GameObject.Find("IAPManager").GetComponent<IAPManager>().RestorePurchase();
    }
}
