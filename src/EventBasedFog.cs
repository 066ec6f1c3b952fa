/*
 * While Can is true, thickens the global fog toward DesiredFog and keeps the player controller
 * disabled for Duration seconds. It then re-enables the controller and eases the fog back to
 * NormalFog.
 */
using UnityEngine;



public class EventBasedFog : MonoBehaviour
{
	private float NormalDuration;
	private float vel;
	public float Duration = 1f;
	public float NormalFog = 0.01f;
	public float DesiredFog = 0.4f;

	public bool Can = true;

	// Use this for initialization
	void Start ()
	{
		NormalDuration = Duration;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Can) {
			RenderSettings.fogDensity = Mathf.SmoothDamp (RenderSettings.fogDensity, DesiredFog, ref vel, 0.1f);

			FindObjectOfType<PlayerController> ().enabled = false;

			if (Duration > 0) {
				Duration -= Time.deltaTime;
			} else {
				Can = false;
				FindObjectOfType<PlayerController> ().enabled = true;
			}
		} else {
			RenderSettings.fogDensity = Mathf.SmoothDamp (RenderSettings.fogDensity, NormalFog, ref vel, 0.5f);
			// Restoring Duration lets a later setting of Can replay the full effect.
			Duration = NormalDuration;
		}
	}
}
