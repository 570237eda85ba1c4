/*
 * Links one fighter's head, movement, hand and optional weapon, and fixes which side the fighter
 * plays on. Awake attaches the weapon to the hand's rigidbody, tags the weapon head by side,
 * points the head at the opponent's weapon tag, puts the fighter on layer 15 or 16, and caches the
 * leg colliders. Kill reattaches the legs to the root, enables their colliders and drops the
 * weapon. Editor context menus fill in the main parts and mirror the rig.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Head head;
    public Movement movement;
    public Hand hand;

    public Weapon weapon;

    [SerializeField]
    private bool right;
    [SerializeField]
    private Transform[] parts;
    [SerializeField]
    private Transform[] legs;
    private Collider2D[] legsCollider;

    [ContextMenu("SetMainParts")]
    public void SetMainParts()
    {
        head = GetComponentInChildren<Head>();
        movement = GetComponent<Movement>();
        hand = GetComponentInChildren<Hand>();
    }

    [ContextMenu("Mirror")]
    void Mirror()
    {
        right = !right;
        foreach (Transform t in parts)
        {
            // Mirroring negates the x scale and the x position; the y scale is reset to 1.
            t.localScale = new Vector2(t.localScale.x * -1, 1);
            t.localPosition = new Vector2(t.localPosition.x * -1, t.localPosition.y);
            HingeJoint2D hinge = t.GetComponent<HingeJoint2D>();
            if (hinge)
            {
                var limits = new JointAngleLimits2D();
                // Hinge limits must be mirrored as well: limits of -30 to 60 become -60 to 30,
                // with min and max swapped so that min stays below max.
                limits.max = hinge.limits.min * -1;
                limits.min = hinge.limits.max * -1;
                hinge.limits = limits;
            }
        }
        if (weapon)
        {
            weapon.Mirror();
            weapon.transform.localPosition = new Vector2(weapon.transform.localPosition.x * -1, weapon.transform.localPosition.y);
        }
    }

    public void Kill()
    {
        foreach (Transform t in legs)
        {
            t.transform.SetParent(transform);
            // For a right-side fighter the leg angles are negated, so 20 degrees becomes -20.
            t.transform.localEulerAngles *= right ? -1 : 1;
        }
        foreach (Collider2D c in legsCollider)
        {
            c.enabled = true;
        }
        if (weapon)
        {
            weapon.Drop();
        }
    }

    public void TakeWeapon(Weapon _weapon)
    {
        _weapon.handleJoint.connectedBody = hand.GetComponent<Rigidbody2D>();
        weapon.handleJoint.autoConfigureConnectedAnchor = true;
    }

    void Awake()
    {
        if (weapon)
        {
            TakeWeapon(weapon);
            // Side decides the tags. The left fighter's weapon head is WeaponHead1 and its head is
            // hurt by WeaponHead2; the right fighter is the reverse, so a fighter's own weapon
            // never matches its own head.
            weapon.weaponHead.tag = !right ? "WeaponHead1" : "WeaponHead2";
            head.weapon = !right ? Tags.Enum.WeaponHead2 : Tags.Enum.WeaponHead1;
        }
        gameObject.layer = !right ? 15 : 16;
        // The collider array matches legs by index; a leg without a Collider2D leaves a null
        // entry.
        legsCollider = new Collider2D[legs.Length];
        for (int i = 0; i < legs.Length; i++)
        {
            legsCollider[i] = legs[i].gameObject.GetComponent<Collider2D>();
        }

    }

    void Start()
    {
        if (weapon)
        {
            // Awake had automatic anchor setup turned on; turning it off here keeps the connected
            // anchor as it was computed.
            weapon.handleJoint.autoConfigureConnectedAnchor = false;
        }
    }
}
