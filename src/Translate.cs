using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives the Russian text paired by index with an English one while the saved "Language" is "Rus";
/// otherwise, or without a pair, the text is returned unchanged.
/// </summary>
public class Translate : MonoBehaviour {

    public List<string> English = new List<string>();
    public List<string> Russian = new List<string>();

    public string GetTranslation (string text) {
        int i = English.IndexOf (text);

        if (PlayerPrefs.GetString ("Language") == "Rus" && i >= 0 && i < Russian.Count) {
            return Russian [i];
        }
        return text;
    }
}
