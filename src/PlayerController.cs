using UnityEngine;

/// <summary>
/// Walks the player by the Horizontal and Vertical axes while Can is true and the component is
/// enabled; each stride plays a step sound of the floor zone the player stands in.
/// </summary>
public class PlayerController : MonoBehaviour {

    // Every saved control scheme but WASD is a touch scheme.
    public bool Android;
    public bool Can = true;

    public float Speed = 3f;
    public float StrideLength = 1f;

    public AudioSource _AudioSource;

    private FootSteps WalkingArea;
    private float Walked;

    void Start () {
        if (!_AudioSource) {
            _AudioSource = GetComponent<AudioSource> ();
        }

        CheckControll ();
    }

    void Update () {
        if (Can) {
            Vector3 step = transform.rotation * new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * Speed * Time.deltaTime;
            transform.position += step;
            Walked += step.magnitude;

            if (Walked >= StrideLength) {
                Walked = 0;
                if (WalkingArea && _AudioSource) {
                    _AudioSource.PlayOneShot (WalkingArea.GetSound ());
                }
            }
        }

        // FootSteps sets the area again every frame the player stays in its zone.
        WalkingArea = null;
    }

    public void CheckControll () {
        Android = PlayerPrefs.GetString ("Type of controlling is ") != "WASD";
    }

    public void SetWalkingArea (FootSteps area) {
        WalkingArea = area;
    }
}
