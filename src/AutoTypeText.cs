using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types a description into the Text one letter at a time; a new description starts over.
/// </summary>
public class AutoTypeText : MonoBehaviour {

    public Text TextField;

    public float LetterDelay = 0.05f;

    public void ShowDescription (string text) {
        StopAllCoroutines ();
        StartCoroutine (TypeText (text));
    }

    IEnumerator TypeText (string text) {
        TextField.text = string.Empty;

        foreach (char letter in text) {
            TextField.text += letter;
            yield return new WaitForSeconds (LetterDelay);
        }
    }
}
