/*
 * Rocks the element back and forth about Z, reversing direction each time it has turned more than
 * Max degrees since the last reversal.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotateUI : MonoBehaviour {

	public float Duration;
	public float Speed = 2;
	public float Max = 1;
	void Update () {
		transform.Rotate (0, 0, Time.deltaTime * Speed);
		Duration += Time.deltaTime * Speed;
		if (Mathf.Abs(Duration) > Max) {
			Speed*=-1f;
			Duration = 0;
		}
	}
}
