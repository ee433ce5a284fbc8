/*
 * Makes the camera follow the player with smoothing on each physics step while keeping the view
 * inside rectangular limits. Start measures half the visible width and height in world units.
 * FixedUpdate narrows the limits by those amounts, so the edge of the view, not the camera centre,
 * stops at each limit. If no player is assigned, Awake uses the transform of the scene's Player
 * component.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    [SerializeField] private Transform player;

    [SerializeField] private float sensetivity = 1f;

    [SerializeField] private float leftLimit;
    [SerializeField] private float rightLimit;
    [SerializeField] private float upLimit;
    [SerializeField] private float downLimit;

    /// <summary>
    /// Half the view size in world units, found as the centre minus the bottom-left viewport
    /// corner; it is measured once at Start, so later zoom or aspect changes are not picked up.
    /// </summary>
    float xSetClamp;
    float ySetClamp;

    Vector3 pos;

    void Awake()
    {
        if(!player)
            player = FindObjectOfType<Player>().transform;
    }

    private void Start()
    {
        SetScreenClampOffset();
    }

    private void SetScreenClampOffset()
    {
        Vector3 bottomLeft = this.gameObject.GetComponent<Camera>().ViewportToWorldPoint(new Vector2(0, 0));
        Vector3 centre = this.gameObject.GetComponent<Camera>().ViewportToWorldPoint(new Vector2(0.5f, 0.5f));
        xSetClamp = centre.x - bottomLeft.x;
        ySetClamp = centre.y - bottomLeft.y;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (player)
        {
            pos = player.position;
            // Replaces the player's depth with a fixed z of -10 for the camera.
            pos.z = -10;

            // Each step moves the camera a fraction deltaTime*sensetivity of the remaining gap;
            // e.g. 0.02 * 1 closes 2% per fixed step, which gives an eased follow.
            transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * sensetivity);

            // Clamping after the lerp means the limits take priority over following the player.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, leftLimit + xSetClamp, rightLimit - xSetClamp), Mathf.Clamp(transform.position.y, downLimit + ySetClamp, upLimit - ySetClamp), transform.position.z);           
        }
    }

    //if you set your camera view in inspector use to see view clamp

    private void DrawClamp()
    {
        Debug.DrawLine(new Vector2 (leftLimit + ySetClamp, downLimit),new Vector2(leftLimit - ySetClamp, upLimit), Color.red);
        Debug.DrawLine(new Vector2(rightLimit, downLimit), new Vector2(rightLimit, upLimit), Color.red);
        Debug.DrawLine(new Vector2(leftLimit, upLimit), new Vector2(rightLimit, upLimit), Color.red);
        Debug.DrawLine(new Vector2(leftLimit, downLimit), new Vector2(rightLimit, downLimit), Color.red);
    }
}
