/*
 * Moves a 2D rigidbody from raw axis input while CoroutineTimer reports time left, picking an
 * animator state by direction and playing random footstep clips. Update reads input every frame
 * and FixedUpdate applies it, so moveInput and moveVelocity are the state the two share.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed;
    bool isLookingLeft = false;
    bool isLookingDown = false;
    private CoroutineTimer timer;

    public Animator animator;
    public Sprite anfas;
    public Sprite back;
    public Sprite right;
    public Sprite left;

    public AudioClip[] stepsClips;
    public AudioSource stepsAudio;

    private Rigidbody2D rb;
    private Vector2 moveVelocity;
    private Vector2 moveInput;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = anfas;
        rb = GetComponent<Rigidbody2D>();
        timer = FindObjectOfType<CoroutineTimer>();
    }

    // Update is called once per frame
    void Update()
    {
        moveInput = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));     
        // Normalizing keeps diagonal speed equal to speed: input (1,1) becomes about (0.707,0.707)
        // rather than length 1.41, and zero input stays zero.
        moveVelocity = moveInput.normalized * speed;
    }

    private void FixedUpdate()
    {
        // Once the timer reaches zero the player stops moving and drops to the idle animation,
        // state 0.
        if (timer.timeleft() > 0)
        {
            rb.MovePosition(rb.position + moveVelocity * Time.fixedDeltaTime);

            // These checks are not exclusive, so the later vertical branches win: holding left and
            // up ends with AnimationNum 1.
            if (moveInput.x < 0)
            {
                animator.SetInteger("AnimationNum", 4);
                // Checking isPlaying lets one step clip finish before another starts, so clips
                // don't pile up on every physics tick.
                if (!stepsAudio.isPlaying)
                {
                    Footsteps();
                }

            }
            if (moveInput.x > 0)
            {
                animator.SetInteger("AnimationNum", 3);
                if (!stepsAudio.isPlaying)
                {
                    Footsteps();
                }
            }
            if (moveInput.y < 0)
            {
                animator.SetInteger("AnimationNum", 2);
                if (!stepsAudio.isPlaying)
                {
                    Footsteps();
                }
            }
            if (moveInput.y > 0)
            {
                animator.SetInteger("AnimationNum", 1);
                if (!stepsAudio.isPlaying)
                {
                    Footsteps();
                }
            }

            // Idle only when both axes are zero.
            if (moveInput.y == 0 && moveInput.x == 0)
            {
                animator.SetInteger("AnimationNum", 0);
            }
        }
        else
        {
            animator.SetInteger("AnimationNum", 0);
        }
    }

    private void Footsteps()
    {
        // The int overload of Random.Range excludes its maximum, so num covers every index of
        // stepsClips; an empty array makes the lookup throw.
        int num = Random.Range(0, stepsClips.Length);
        stepsAudio.PlayOneShot(stepsClips[num]);
    }

    private void TurnThePlayerX()
    {
        isLookingLeft = !isLookingLeft;
        // Negating the x scale mirrors the object horizontally.
        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
    }
}
