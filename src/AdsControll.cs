/*
 * Sets Allowed on the linked Ads at start and cycles a private four-second timer, restarting it
 * once it reaches zero.
 */
using UnityEngine;

public class AdsControll : MonoBehaviour {

    public bool AdsActivated;

    public Ads myAds;

    public GameObject IAPB;

    private float timer = 4f;

	void Start () {
        myAds.Allowed = true;
        AdsActivated = true;
	}

    void Update() {
        if (timer <= 0) {
            timer = 4.0f;
        } else {
            timer -= Time.deltaTime;
        }
    }
}
