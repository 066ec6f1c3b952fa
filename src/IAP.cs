/*
 * On a donation, stores the "Donated" flag that makes Ads remove itself, sets the hint count to
 * 999, and refreshes Guider when one is linked.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAP : MonoBehaviour {

    public Guider myGuider;

    public void Donated(){
        PlayerPrefs.SetString("Donated", "true");
        
        PlayerPrefs.SetInt("Hints", 999);
        if (myGuider)
        {
            myGuider.UpdateHints();
        }
    }
}
