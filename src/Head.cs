/*
 * Marks a body part that dies when it collides with a collider tagged with its weapon name. The
 * alive flag lets onStrike fire just once, while the hit sound plays on every matching collision.
 */
using UnityEngine;
using UnityEngine.Events;

public class Head : MonoBehaviour {
    private bool alive = true;
    public Tags.Enum weapon;
    public UnityEvent onStrike;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.tag == weapon.ToString())
        {
            SoundManager.instance.PlayHitSfx();
            if (alive)
            {
                alive = false;
                onStrike.Invoke();
            }
        }

    }

    [ContextMenu("Kill")]
    public void Kill()
    {
        if (alive)
        {
            alive = false;
            onStrike.Invoke();
        }
    }

    /// <summary>
    /// Copies the other head's weapon tag, so both heads respond to the same weapon.
    /// </summary>
    public void SetWeapon(Head head)
    {
        weapon = head.weapon;
    }
}
