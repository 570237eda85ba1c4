/*
 * A wall that shoves a player back when one comes within a ray's reach. Each frame it casts a ray
 * against layerMask from its start position, rightward when left is set and leftward otherwise.
 * The first hit only caches the Movement found on or above the hit collider. Later hits call PushL
 * or PushR on that Movement and fire the animator's Play trigger.
 */
using UnityEngine;

public class ManWall : MonoBehaviour
{
    public bool left = true;
    public LayerMask layerMask;
    public float raySize;
    public Animator animator;
    [SerializeField]
    private Movement target;
    private Movement p2movement;
    private Vector2 pos;
    private GameObject pushTarget;

    void Start()
    {
        // The ray origin is fixed here, so moving the wall later does not move the ray.
        pos = transform.position;
    }

    void Update()
    {
        if (Check())
        {
             Push();
        }
    }

    bool Check()
    {
        int sign = left ? 1 : -1;
        Debug.DrawRay(pos, sign * Vector2.right * raySize, Color.green);
        return Physics2D.Raycast(pos, sign * Vector2.right, raySize, layerMask);
    }

    void Push()
    {
        if (target != null)
        {
            // A disabled Movement is not pushed. A left wall pushes toward +x through PushL, and
            // any other wall toward -x through PushR.
            if (left && target.enabled)
            {
                target.PushL();
                animator.SetTrigger("Play");
            }
            else if (target.enabled)
            {
                target.PushR();
                animator.SetTrigger("Play");
            }
        }
        else { trySetTarget(); }
    }

    void trySetTarget()
    {
        // If the ray hits nothing, the lookup on the missing transform throws; the catch logs "No
        // target" and leaves target unset, so the next hit tries again.
        try
        {
            int sign = left ? 1 : -1;
            target = Physics2D.Raycast(pos, sign * Vector2.right, raySize, layerMask).transform.GetComponentInParent<Movement>();
        }
        catch
        {
            Debug.Log("No target");
        }
    }
}
