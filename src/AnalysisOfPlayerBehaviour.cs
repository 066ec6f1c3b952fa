/*
 * Sends a Unity Analytics custom event named mEvent whose single parameter uses Message as its key
 * and "Done" as its value.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
public class AnalysisOfPlayerBehaviour : MonoBehaviour {

    public string Message = string.Empty;
    public string mEvent;

    public void SendData() {
        Debug.Log ("Sending: " + Message);

        Analytics.CustomEvent (mEvent, new Dictionary<string, object > {
            { Message, "Done" }
        });
    }
}
