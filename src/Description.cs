/*
 * Shows an object's description through the scene's AutoTypeText, with an optional sound.
 */
using UnityEngine;

public class Description : MonoBehaviour {

    [TextArea(2,3)]
    public string _Description;

    public AudioSource _AudioSource;

    public AudioClip Sound;

    public AutoTypeText _AutoTypeText;

    void Start(){
        _AutoTypeText = FindObjectOfType<AutoTypeText> ();
    }

    /// <summary>
    /// Only ID -1 triggers the description. Any other item ID is ignored.
    /// </summary>
    public void AcceptUsedItem(int ID){
        if (ID == -1) {
            GetDesc ();
        }
    }

    public void GetDesc(){

        // An empty description skips both the sound and the text.
        if (_Description != string.Empty) {
            if (_AudioSource) {
                _AudioSource.PlayOneShot (Sound);
            }

            _AutoTypeText.ShowDescription(_Description);
        }
    }
}
