using UnityEngine;

/// <summary>
/// Drives the Animator from PlayerMove's grounded flag and the body's horizontal speed.
/// </summary>
public class PlayerAnim : MonoBehaviour
{
    private Animator anim;
    private Rigidbody2D rb;
    private PlayerMove pm;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        pm = GetComponent<PlayerMove>();
    }

    // Update is called once per frame
    void Update()
    {
        // In the air, speed is forced to 0 so the speed parameter only reflects movement on the
        // ground.
        if (pm.isGrounded)
        {
            anim.SetBool("isJumping", false);
            anim.SetFloat("speed", Mathf.Abs(rb.velocity.x));
        }
        else
        {
            anim.SetFloat("speed", 0);
            anim.SetBool("isJumping", true);
        }
    }
}
