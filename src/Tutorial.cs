/*
 * Drives a slide-based tutorial. At the end of the frame it hides the game UI and blocks player
 * control, then slides the Slides panel toward TargetPos. When Next is hidden, the Finish button
 * glides onto Next's spot. NextSlide moves TargetPos.x by Amount, and FinishTutorial records
 * completion and restores the UI and player control.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	public GameObject UIObj;
	public GameObject TutorialObj;
	public GameObject NextB;
	public GameObject FinishB;
	public Vector3 TargetPos;
	public float Min;
	public float Max;

	public Transform Slides;
	private Vector3 Initial;
	/// <summary>
	/// The slow 1.2 smoothing time makes the first slide-in gradual; NextSlide drops it to 0.2.
	/// </summary>
	private float t = 1.2f;

	private Vector3 vel = Vector3.zero;
	private Vector3 vel0 = Vector3.zero;

	private void Start(){

		Initial = FinishB.transform.localPosition;

		if (PlayerPrefs.HasKey ("Tutorial")) {
			TutorialObj.SetActive (false);
		}else{
			StartCoroutine (Disable ());
		}
	}

	/// <summary>
	/// Every re-enable hides the game UI and blocks player input again.
	/// </summary>
	void OnEnable(){
		StartCoroutine (Disable ());
	}

	IEnumerator Disable(){

		yield return new WaitForEndOfFrame ();
		UIObj.SetActive (false);

		PlayerController P = FindObjectOfType<PlayerController> ();
		P.Can = false;

	}

	void Update(){

		Slides.localPosition = Vector3.SmoothDamp (Slides.localPosition, TargetPos, ref vel, t);

		if (!NextB.activeInHierarchy) {
			FinishB.transform.localPosition = Vector3.SmoothDamp (FinishB.transform.localPosition, NextB.transform.localPosition, ref vel0, 0.5f);
		}else{
			FinishB.transform.localPosition = Vector3.SmoothDamp (FinishB.transform.localPosition, Initial, ref vel0, 0.5f);
		}
	}

	public void NextSlide(int Amount){

		t = 0.2f;

		// Moves only if the new x stays strictly between Max and 0, which needs a negative Max;
		// for example, x -400 with Amount -400 and Max -1200 moves to -800.
		if (TargetPos.x + Amount < 0 && TargetPos.x + Amount > Max) {
			TargetPos = new Vector3 (TargetPos.x + Amount, 0, 0);
			NextB.SetActive (true);
		} 

		// Checked against the already updated TargetPos: Next is hidden once one more step of
		// Amount would go below Max.
		if (TargetPos.x + Amount < Max) {
			NextB.SetActive (false);
		} 

	}

	public void FinishTutorial(){

		PlayerPrefs.SetString ("Tutorial", "Finished");

		TutorialObj.SetActive (false);
		UIObj.SetActive (true);

		PlayerController P = FindObjectOfType<PlayerController> ();
		P.Can = true;

	}
		
}
