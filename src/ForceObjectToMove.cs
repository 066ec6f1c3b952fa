/*
 * Slides an object from initial toward traget while a collider stays in its trigger, playing a
 * sound and emitting dust, and keeps the progress in PlayerPrefs under keys built from the
 * object's name. OnTriggerStay adds to TravelledDistance, Update turns that into a Lerp fraction,
 * and OnTriggerExit saves it so Start can restore it next session.
 */
using UnityEngine;

public class ForceObjectToMove : MonoBehaviour {
	public Transform initial;
	public Transform traget;

	public ParticleSystem Dust;

	public AudioClip Sound;

	public float Speed;

	public float RequiredDistance;
	public float TravelledDistance;

	void Start(){
		if (PlayerPrefs.HasKey (gameObject.name)) {
			TravelledDistance = PlayerPrefs.GetFloat (gameObject.name + "Distance");
		}

	}

	void Update () {
		
		// The fraction sets the position, so 1.5 travelled of 3 required places the object halfway
		// between the two transforms.
		transform.position = Vector3.Lerp (initial.position, traget.position, TravelledDistance/RequiredDistance);

	}

	void OnTriggerStay(Collider collisionInfo){
		if (TravelledDistance < RequiredDistance) {
			// Grows by Speed units per second of contact; any overshoot is clamped back to
			// RequiredDistance on a later frame by the else branch.
			TravelledDistance += Time.deltaTime * Speed;

			// Needs an AudioSource on this same object.
			if (!gameObject.GetComponent<AudioSource> ().isPlaying) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (Sound);
			}

			if(Dust){
				Dust.Emit (5);
			}

		} else {
			TravelledDistance = RequiredDistance;
		}

	}

	/// <summary>
	/// Progress is saved on every exit; a sound still playing is stopped.
	/// </summary>
	void OnTriggerExit(Collider collisionInfo){
		if (gameObject.GetComponent<AudioSource> ().isPlaying) {
			gameObject.GetComponent<AudioSource> ().Stop ();
		}

			PlayerPrefs.SetString (gameObject.name, "Moved");
			PlayerPrefs.SetFloat(gameObject.name + "Distance", TravelledDistance);

	}
}
