using UnityEngine;

/// <summary>
/// An object the puzzle needs; Guider shows its Hint while the event is not done.
/// </summary>
public class KeyObject : MonoBehaviour {

    public string Hint = string.Empty;

    public bool EventIsDone;
}
