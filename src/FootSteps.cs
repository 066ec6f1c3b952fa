/*
 * Marks this trigger as the Player's walking area while the Player stays inside, and returns a
 * random clip from Sounds.
 */
using UnityEngine;

public class FootSteps : MonoBehaviour {

    public AudioClip[] Sounds;

    void OnTriggerStay(Collider other)
    {
        if (other.name == "Player")
        {
            other.GetComponent<PlayerController>().SetWalkingArea(this);
        }
    }

    public AudioClip GetSound()
    {
        return Sounds[Random.Range(0, Sounds.Length)];
    }
}
