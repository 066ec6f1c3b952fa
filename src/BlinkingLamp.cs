/*
 * Flickers this object's Light every frame using the absolute cosine of time times a random speed,
 * scaled to a range of 0 to 8.
 */
using UnityEngine;

public class BlinkingLamp : MonoBehaviour {

    private Light Lamp;

    public float MinSpeed;

    public float MaxSpeed = 3;

    void Start()
    {
        Lamp = this.gameObject.GetComponent<Light>();
    }

    void Update()
    {
        this.Lamp.intensity= Mathf.Abs(Mathf.Cos(Time.time* Random.Range(MinSpeed, MaxSpeed)  ))* 8;
    }
}
