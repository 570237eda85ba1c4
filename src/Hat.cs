/*
 * A Head that wears a detachable hat over a real head, which stays disabled together with its
 * collider until a strike. A strike, from a weapon hit or Kill, turns the hat into a free physics
 * body. After delay seconds the inner head and its collider are re-enabled, and the hat's collider
 * is set from colAfterFall. Start copies the weapon tag from the inner head, so the hat and the
 * head react to the same weapon.
 */
using UnityEngine;

public class Hat : Head
{
    [SerializeField]
    private Rigidbody2D hatRb;
    [SerializeField]
    private Collider2D hatCol;
    [SerializeField]
    private Collider2D headCol;
    [SerializeField]
    private bool colAfterFall = true;

    public float delay;
    public Head head;

    void OnEnable()
    {
        // The listener is attached only while the component is enabled, so a disabled hat does not
        // react to strikes.
        onStrike.AddListener(OnStrike);
    }

    void OnDisable()
    {
        onStrike.RemoveListener(OnStrike);
    }

    private void OnStrike()
    {
        HatFall();
        StartCoroutine(DoAfterDelay());
    }

    System.Collections.IEnumerator DoAfterDelay()
    {
        yield return new WaitForSeconds(delay);
        HeadEnable(true);
        hatCol.enabled = colAfterFall;
    }

    private void Start()
    {
        weapon = head.weapon;
        HeadEnable(false);
    }

    public void HeadEnable( bool state)
    {
        head.enabled = state;
        headCol.enabled = state;
    }

    public void HatFall()
    {
        hatRb.isKinematic = false;
        hatCol.enabled = true;
        // Unparenting lets the hat fall away instead of moving with the body.
        transform.parent = null;
    }

    private void OnValidate()
    {
        hatRb = GetComponent<Rigidbody2D>();
        hatCol = GetComponent<Collider2D>();
        if (head)
        {
            headCol = head.GetComponent<Collider2D>();
        }
    }
}
