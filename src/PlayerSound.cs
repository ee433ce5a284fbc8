/*
 * Plays the footsteps clip at the player's position, either when FootStepsAudio is called or on
 * touching a Ground-tagged collider.
 */
using UnityEngine;

public class PlayerSound : MonoBehaviour
{
    public AudioClip footsteps;

    public void FootStepsAudio()
    {
        AudioSource.PlayClipAtPoint(footsteps, transform.position);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ground")
        {
            AudioSource.PlayClipAtPoint(footsteps, transform.position);
        }
    }
}
