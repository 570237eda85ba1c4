/*
 * A weapon hung on a hinge joint that can be dropped, which frees the joint and enables the handle
 * collider, or mirrored to the other hand.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

    public GameObject handleGo;
    public HingeJoint2D handleJoint;
    public Collider2D handleCollider;
    public GameObject weaponHead;

    bool right;

    public void Drop(){
        handleJoint.enabled = false;
        handleCollider.enabled = true;
    }

    [ContextMenu("Mirror")]
    public void Mirror(){
        // Limits are negated and swapped so they stay ordered, e.g. min -30, max 90 becomes min
        // -90, max 30.
        JointAngleLimits2D l = new JointAngleLimits2D ();
        l.max = handleJoint.limits.min * -1;
        l.min = handleJoint.limits.max * -1;
        handleJoint.limits = l;
        transform.localEulerAngles = transform.localEulerAngles * -1 + new Vector3 (0,0,180);

        // Because right starts false, the first Mirror sets "WeaponHead2" and later calls
        // alternate.
        weaponHead.tag = right ? "WeaponHead1" : "WeaponHead2";
        right = !right;
    }
}
