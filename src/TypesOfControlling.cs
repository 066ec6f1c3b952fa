/*
 * Shows a control-mode picker. Start dims all four mode buttons, re-enables Standard and OneTouch,
 * and starts a coroutine that hides the in-game UI. If a mode was saved earlier, the picker hides
 * itself; otherwise the cursor is freed after one second. EnableUI saves the chosen type under the
 * key InGameTutorial also reads. OnOffUI then makes the player controller re-check its controls
 * and, for any type but WASD, shows the UI and closes the picker.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TypesOfControlling : MonoBehaviour {

	public GameObject InGameUI;
	public GameObject Standard;
	public GameObject Gyro;
	public GameObject OneTouch;
	public GameObject WASD;


	void Start(){

		Standard.GetComponent<Image> ().color = new Color (1, 1, 1, 0.25f);
		Standard.GetComponent<Button>().enabled = false;

		Gyro.GetComponent<Image> ().color = new Color (1, 1, 1, 0.25f);
		Gyro.GetComponent<Button>().enabled = false;

		OneTouch.GetComponent<Image> ().color = new Color (1, 1, 1, 0.25f);
		OneTouch.GetComponent<Button>().enabled = false;

		WASD.GetComponent<Image> ().color = new Color (1, 1, 1, 0.25f);
		WASD.GetComponent<Button>().enabled = false;

		// Gyro and WASD stay dimmed and unclickable.
		Standard.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		Standard.GetComponent<Button>().enabled = true;

		OneTouch.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		OneTouch.GetComponent<Button> ().enabled = true;


		StartCoroutine (OnOffUI (false,string.Empty));

		if (PlayerPrefs.HasKey ("Type of controlling is ")) {
			this.gameObject.SetActive (false);
		}else{
			StartCoroutine (DelayedStart ());
		}


	}

	IEnumerator DelayedStart(){
		yield return new WaitForSeconds (1);
		Debug.Log ("Choose play mode");
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
	}

	void Update(){

	}

	public void EnableUI(string Type){
		PlayerPrefs.SetString ("Type of controlling is ", Type);
		StartCoroutine (OnOffUI (true,Type));
	}

	public IEnumerator OnOffUI(bool status, string type){

		yield return new WaitForEndOfFrame ();
		FindObjectOfType<PlayerController> ().CheckControll ();

		// For WASD the in-game UI is left as it is and the picker stays open.
		if (type != "WASD") {
			InGameUI.SetActive (status);

			if(status){
				// Deactivating this object also ends any coroutines it is running.
				this.gameObject.SetActive (false);
			}
		}

	}


}
