using UnityEngine;

/// <summary>
/// Tracks whether the body stands on a collider tagged "Ground". PlayerAnim reads it.
/// </summary>
public class PlayerMove : MonoBehaviour
{
    public bool isGrounded;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ground")
        {
            isGrounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ground")
        {
            isGrounded = false;
        }
    }
}
