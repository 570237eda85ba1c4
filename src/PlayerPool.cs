/*
 * Holds the active fighter for each side, picked from a pool of prebuilt objects by index. It
 * caches that fighter's Movement and Hand so UI events can drive them through the p1 and p2
 * methods. instance is set in Awake, so other scripts, such as the camera, can read it from Start
 * on.
 */
using UnityEngine;

public class PlayerPool : MonoBehaviour
{
    public static PlayerPool instance;

    [Header("P1")]
    public GameObject p1;
    public GameObject[] p1pool;
    [HideInInspector]
    public Movement p1movement;
    [HideInInspector]
    public Hand p1hand;


    [Header("P2")]
    public GameObject p2;
    public GameObject[] p2pool;
    [HideInInspector]
    public Movement p2movement;
    [HideInInspector]
    public Hand p2hand;

    void Awake()
    {
        instance = this;
    }

    public void p1EnableByInt(int i)
    {
        try
        {
            // An out-of-range index throws before anything is assigned; the catch logs a warning
            // and leaves p1 and its cached parts unchanged.
            p1 = p1pool[i];
            p1.SetActive(true);
            p1movement = p1.GetComponentInChildren<Movement>();
            p1hand = p1.GetComponentInChildren<Hand>();
        }
        catch
        {
            Debug.LogWarning("Wrong #");
        }
    }

    public void p2EnableByInt(int i)
    {
        try 
        {
            p2 = p2pool[i];
            p2.SetActive(true);
            p2movement = p2.GetComponentInChildren<Movement>();
            p2hand = p2.GetComponentInChildren<Hand>();
        }
        catch
        {
            Debug.LogWarning("Wrong #");
        }
    }

    /// <summary>
    /// The move and trigger calls need the matching EnableByInt call first, because the cached
    /// Movement and Hand are unset until then.
    /// </summary>
    public void p1Move(int i)
    {
        p1movement.Walk(i);
    }

    public void p2Move(int i)
    {
        p2movement.Walk(i);
    }

    public void p1TriggerHand()
    {
        p1hand.TriggerHand();
    }

    public void p2TriggerHand()
    {
        p2hand.TriggerHand();
    }

    public void enableKeyInput()
    {
        // Turns on keyboard control for player one only.
        p1movement.KeyInput = true;
        p1hand.KeyBoardInput = true;
    }

}
