/*
 * Swings an arm by running the motor of a HingeJoint2D at an up speed or a down speed, from script
 * calls or an optional shoot key. Awake treats a non-unit x scale as a mirrored arm and negates
 * both speeds, so the same inspector values turn the mirrored arm the other way. The up flag
 * records which speed was set last, so TriggerHand can alternate between them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hand : MonoBehaviour
{
    public float speedUp;
    public float speedDown;
    HingeJoint2D hinge;
    JointMotor2D motor;
    [HideInInspector]
    public bool up;
    bool right;
    [SerializeField]
    private bool whooshSfx = true;
    public bool KeyBoardInput;
    public KeyCode KeyShoot;

    private void Awake()
    {
        // Any x scale other than exactly 1 counts as mirrored, for example -1.
        right = transform.localScale.x != 1;
        if(right)
        {
            speedUp *= -1;
            speedDown *= -1;
        }
        hinge = GetComponent<HingeJoint2D>();
        // JointMotor2D is a struct, so motor is a copy; each change to it must be assigned back
        // through hinge.motor before it takes effect.
        motor = hinge.motor;
        hinge.motor = motor;
    }

    public void HandUp()
    {
        motor.motorSpeed = speedUp;
        hinge.motor = motor;
        up = true;
        if (whooshSfx)
        {
            SoundManager.instance.PlayWhooshSfx();
        }
    }

    public void HandDown()
    {
        up = false;
        motor.motorSpeed = speedDown;
        hinge.motor = motor;
        if (whooshSfx)
        {
            SoundManager.instance.PlayWhooshSfx();
        }
    }

    [ContextMenu("TriggerHand")]
    public void TriggerHand()
    {
        // A disabled component ignores triggers here, but HandUp and HandDown have no such check
        // when called directly.
        if (enabled)
        {
            if (up)
            {
                HandDown();
            }
            else
            {
                HandUp();
            }
        }
    }

    private void Update()
    {
        if (KeyBoardInput && Input.GetKeyDown(KeyShoot))
        {
            TriggerHand();
        }
    }

    public void SetKeyBoardInput(bool b)
    {
        KeyBoardInput = b;
    }
}
