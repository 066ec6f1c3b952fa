/*
 * Runs a step-by-step in-game tutorial. A projector and a floating 3D text lead the player to each
 * Target in turn, and on Android a UI pointer fades in over the expected object when it is centred
 * in the camera. Step is saved in PlayerPrefs and restored in Start. NextStep advances to the next
 * target or, after the last one, marks the tutorial complete and destroys itself. Each NextStep
 * call also starts end-of-frame coroutines that translate the instruction texts and the "Go here"
 * prompt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class InGameTutorial : MonoBehaviour {
	
	[System.Serializable]
	public class Target {
		public GameObject expectedObject;
		public Transform target;
		public Transform subTarget;
		public Transform button;
		public string WhatToClick;
		public string WhatToClickForWASD;
		public float TargetSize;
		public int ID_OF_Pointer;
	}
	
	public List<Target> Targets = new List<Target>();

	public Transform Player;
	public Transform Text3D;
	public Transform Projector;
	public Transform initial;

	public Animator AC;

	public int Step;
	public bool Completed;

	public float Distance;

	/// <summary>
	/// Each SmoothDamp needs its own velocity: vel for the projector, vel0 for the text position,
	/// vel1 for the font size, vel2 for the pointer alpha and vel3 for the pointer position.
	/// </summary>
	private Vector3 vel = Vector3.zero;
	private Vector3 vel0 = Vector3.zero;
	private float vel1, vel2;
	private Vector3 vel3 = Vector3.zero;

	public Image pointer;

	public float fontsize;

	/// <summary>
	/// Becomes true on the first advance, so the WhatToClick texts are translated only once.
	/// </summary>
	private bool Translated;

	/// <summary>
	/// Pointer alpha; it eases toward 0.7 while the expected object is aimed at and toward 0
	/// otherwise.
	/// </summary>
	private float a;

	GameObject MainCamera;
	string GoHere = "Go here\n";

	private void Start(){


		MainCamera = GameObject.Find ("PlayerCamera");
		fontsize = Text3D.GetComponent<TextMesh> ().fontSize;

		// A finished tutorial removes itself; Destroy takes effect after this frame, so the rest
		// of Start still runs.
		if (PlayerPrefs.HasKey ("InGameTutorial")) {
			Destroy (pointer);
			Destroy (gameObject);
		}

		if (PlayerPrefs.HasKey ("StepNumber")) {
			Step = PlayerPrefs.GetInt("StepNumber");
		}

		// NextStep adds one back: with no saved step, 0 becomes -1 and then 0; a saved 2 becomes 1
		// and then 2 again.
		Step--;

		NextStep ();
	}

	private void Update(){
		if (Player.GetComponent<PlayerController> ().Android) {

			Ray RayCast = MainCamera.GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
			RaycastHit Hit;

			// The ray is cast from the screen centre and reaches at most 3 units.
			if (Physics.Raycast (RayCast, out Hit, 3)) {
				if (Hit.collider.gameObject == Targets [Step].expectedObject) {
					a = Mathf.SmoothDamp (a, 0.7f, ref vel2, 0.1f);

					pointer.transform.position = Vector3.SmoothDamp (pointer.transform.position, Targets [Step].button.position, ref vel3, 0.1f);
					if (Targets [Step].ID_OF_Pointer > 0) {
						AC.SetInteger ("Step", Targets [Step].ID_OF_Pointer);
					}

				}else{
					a = Mathf.SmoothDamp (a, 0, ref vel2, 0.1f);
					AC.SetInteger ("Step", 0);
				}

			}else{
				AC.SetInteger ("Step", 0);
				a = Mathf.SmoothDamp (a, 0, ref vel2, 0.1f);
			}

			pointer.color = new Color(1,1,1,a);


		}



		if (!Completed) {

			Text3D.LookAt (new Vector3 (Player.position.x, Player.position.y + 1, Player.position.z));

			Guide ();

		}
	}

	private void Guide(){

		Distance = Vector3.Distance (Player.position, Targets [Step].target.position);

		// Beyond 3 units the projector follows the target and the text reads, for example, "Go
		// here\n7 m". Within 3 units the text moves to subTarget and shows the instruction for the
		// current control scheme.
		if (Distance > 3) {


			Projector.position = Vector3.SmoothDamp(Projector.position, Targets [Step].target.position, ref vel, 0.3f,5);
			Text3D.position = Vector3.SmoothDamp(Text3D.position, initial.position, ref vel0, 0.3f);

			Text3D.GetComponent<TextMesh> ().text = GoHere + Mathf.RoundToInt (Distance) + " m";
			// The size is eased as a float and only rounded into the TextMesh at the end of Guide.
			fontsize = Mathf.SmoothDamp(fontsize, 184, ref vel1 , 0.2f);



		}else{


			Text3D.position = Vector3.SmoothDamp(Text3D.position, Targets [Step].subTarget.position, ref vel0, 0.3f);

			if (Player.GetComponent<PlayerController> ().Android) {
				Text3D.GetComponent<TextMesh> ().text = Targets [Step].WhatToClick;
			}else{
				Text3D.GetComponent<TextMesh> ().text = Targets [Step].WhatToClickForWASD;
			}
			fontsize = Mathf.SmoothDamp(fontsize, Targets[Step].TargetSize, ref vel1 , 0.2f);


		}

		Text3D.GetComponent<TextMesh>().fontSize = Mathf.RoundToInt(fontsize);
	}

	public void NextStep(){

		// Translation is started before Step changes, and its coroutines apply after this frame.
		IncrementTranslation ();

		// Advances only while a later target exists; with 4 targets, a call at Step 3 completes
		// the tutorial instead.
		if (Step < Targets.Count-1) {
			Step++;
			Translated = true;
			PlayerPrefs.SetInt ("StepNumber", Step);
		}else{




			// This is the key Start checks to skip the tutorial entirely.
			PlayerPrefs.SetString ("InGameTutorial", "Complete");
			AC.SetInteger ("Step", 0);

			Completed = true;
			Destroy (pointer);
			Destroy (gameObject);

		}

	}

	public void IncrementTranslation(){
		if (!Translated) {

			StartCoroutine (Translate ());

		}

		StartCoroutine (Translate3DText ());
	}

	IEnumerator Translate(){
		yield return new WaitForEndOfFrame ();
		// Uses a Translate component on this object and rewrites only WhatToClick; the WASD texts
		// stay as they are.
		if (PlayerPrefs.HasKey ("Language")) {

			for (int i = 0; i < Targets.Count; i++) {
				Targets [i].WhatToClick = gameObject.GetComponent<Translate> ().GetTranslation (Targets [i].WhatToClick);
			}

		}
	}

	IEnumerator Translate3DText(){

		yield return new WaitForEndOfFrame ();
		if (PlayerPrefs.HasKey ("Language")) {

			string Current = PlayerPrefs.GetString ("Language");
			string tp = string.Empty;

			// The key includes a trailing space and must match the one TypesOfControlling writes.
			if (PlayerPrefs.HasKey("Type of controlling is ")) {
				tp = PlayerPrefs.GetString ("Type of controlling is ");
			}

			// Only Eng and Rus change the prompt, and other languages keep the current one; any
			// control type other than Standard or WASD gets the touch prompt.
			if (Current == "Eng") {
				if (tp == "Standard") {
					GoHere = "Go here\n";
				} else if (tp == "WASD") {
					GoHere = "Go Here\nUse WASD\n";
				} else {
					GoHere = "Place your finger here\n";
				}
			} else if (Current == "Rus") {
				if (tp == "Standard") {
					GoHere = "Подойди сюда\n";
				} else if (tp == "WASD") {
					GoHere = "Подойди сюда\nИспользуй WASD\n";
				} else {
					GoHere = "Приложите сюда свой палец\n";
				}
			}

		}


	}

	

}
