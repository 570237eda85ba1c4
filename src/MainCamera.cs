/*
 * Follows the players horizontally with smoothing while keeping the view inside two world border
 * markers. Start places two marker transforms at the left and right screen edges to measure half
 * the visible width, then snaps the camera to its first target. On each physics step, targetPos
 * blends between player one and player two by lerp, or toward a mirrored point when there is only
 * one player. It then clamps the result so the screen edge cannot pass the nearer border.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    private Vector3 borderLeftViewportPos = new Vector3(0, 0.5f, 0);
    private Vector3 borderRightViewportPos = new Vector3(1, 0.5f, 0);

    public Transform borderViewportLeft;
    public Transform borderViewportRight;

    public Transform borderLeft;
    public Transform borderRight;

    private Transform player1;
    private Transform player2;

    private Vector2 target;
    private Vector2 currentVelocity;

    private GameObject GOplayer1;
    private GameObject GOplayer2;
    private Vector3 player1StartPos;

    public float dampTime = 0.1f;

    public float lerp = 0.5f;
    float halfWidht;



    // Use this for initialization
    void Start()
    {
        // The players are read from PlayerPool in Start, so the pool must have set them by then;
        // player2 may be missing, but targetPos needs player1.
        GOplayer1 = PlayerPool.instance.p1;
        GOplayer2 = PlayerPool.instance.p2;
        if (GOplayer1)
        {
            player1 = GOplayer1.transform;
            player1StartPos = player1.position;
        }
        if (GOplayer2)
        {
            player2 = GOplayer2.transform;
        }

        borderViewportLeft.transform.position = Camera.main.ViewportToWorldPoint(borderLeftViewportPos);
        borderViewportRight.transform.position = Camera.main.ViewportToWorldPoint(borderRightViewportPos);

        // Half the view width in world units. With the edges at x = -8 and x = 8 this is 8, so the
        // camera centre stays at least 8 units inside a border.
        halfWidht = Vector3.Distance(borderViewportLeft.transform.position, borderViewportRight.transform.position) / 2;
        Vector2 start = targetPos();
        transform.position = new Vector3(start.x, start.y, transform.position.z);
    }

    void FixedUpdate()
    {
        Vector2 point = Vector2.SmoothDamp(transform.position, targetPos(), ref currentVelocity, dampTime);
        // Only x follows the target; y is fixed at 0 here, so the y value from SmoothDamp is
        // discarded.
        transform.position = new Vector3(point.x, 0, transform.position.z);
    }

    public Vector2 targetPos()
    {
        Vector2 newTarget = Vector2.zero;
        // The camera's side of x = 0 picks the clamp. On the left half, Max keeps the target at
        // least halfWidht right of the left border; on the right half, Min keeps it at least
        // halfWidht left of the right border.
        if (transform.position.x <= 0)
        {
            if (player2 != null)
            {
                newTarget = Vector2.Max(Vector2.Lerp(player1.position, player2.position, lerp), borderLeft.transform.position + new Vector3(halfWidht, 0, 0));
            }
            else
            {
                // With no second player, the other end of the blend is player one's position
                // shifted by minus twice its starting x. A player who started at x = -4 and is now
                // at -3 blends toward 5, and with lerp 0.5 the target is x = 1.
                newTarget = Vector2.Max(Vector2.Lerp(player1.position, player1.position + new Vector3(-player1StartPos.x * 2, 0, 0), lerp), borderLeft.transform.position + new Vector3(halfWidht, 0, 0));
            }
        }
        if (transform.position.x > 0)
        {
            if (player2 != null)
            {
                newTarget = Vector2.Min(Vector2.Lerp(player1.position, player2.position, lerp), borderRight.transform.position - new Vector3(halfWidht, 0, 0));
            }
            else
            {
                newTarget = Vector2.Min(Vector2.Lerp(player1.position, player1.position + new Vector3(-player1StartPos.x * 2, 0, 0), lerp), borderRight.transform.position - new Vector3(halfWidht, 0, 0));
            }
        }
        return newTarget;
    }


    public void SetLerp(float f)
    {
        lerp = f;
    }
}
