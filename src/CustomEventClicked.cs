/*
 * Logs this GameObject's name whenever its collider receives a mouse click.
 */
using UnityEngine;

using UnityEngine.Events;

public class CustomEventClicked : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    void OnMouseDown(){
        Debug.Log (this.gameObject.name + " was Clicked");
    }
}
