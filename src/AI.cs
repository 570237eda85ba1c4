/*
 * Drives a computer-controlled fighter each frame from one horizontal raycast toward enemies. Two
 * separate countdowns gate its actions. When the hand timer runs out, the hand alternates up and
 * down, striking only while the target is inside a randomly scaled distance band. When the move
 * timer runs out, the fighter walks toward the target, walks away or stands still, based on a
 * second scaled band. HandTik and MoveTik refill the timers and reroll the random multipliers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AI : MonoBehaviour {
    public PlayerController controller;
    public Movement movement;
    public Hand hand;
    public LayerMask enemys;
    public float viewDistance = 0;
    [SerializeField]
    private bool right = true;

    [Header(" Hit")]
    public Enums.isRandom dontMoveWhenHitEnum;
    bool dontMoveWhenHit;

    public Vector2 hitDistanceRange = new Vector2(0, 1);
    public Vector2 hitDistanceRandom = new Vector2(0.5f, 1.5f);
    float hitDistanceRandomK;
    public float handDelay = 1;
    public Vector2 handDelayRandom = new Vector2(0.5f, 1.5f);
    float handDelayRandomK;
    float handTimer = 0;
    public bool closeFight = false;
    float tempHandDelay;
    bool handReady = true;
    public float closeDistance = 0.5f;

    [Header(" Move")]
    public Vector2 moveDistanceRange = new Vector2(0, 1);
    public Vector2 moveDistanceRandom = new Vector2(0.5f, 1.5f);
    float moveDistanceRandomK;
    public float moveDelay = 1;
    public Vector2 moveDelayRandom = new Vector2(0.5f, 1.5f);
    float moveDelayRandomK;
    float moveTimer = 0;
    bool moveReady = true;




    public Enums.Difficulty difficulty;

    // Use this for initialization
    void Start() {
        // handDelayRandomK and moveDelayRandomK are still 0 on these first calls, so each timer
        // gains delay * 0 and the first actions can happen on the first frame; the calls still
        // draw the multipliers used afterwards.
        HandTik();
        MoveTik();
    }

    // Update is called once per frame
    void Update() {
        // When right is true the ray points toward negative x; only colliders on the enemys layers
        // within viewDistance register.
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), right ? -Vector2.right : Vector2.right, viewDistance, enemys);
        // A miss becomes infinite distance, so every in-range test below fails and the move logic
        // treats the target as too far away.
        if (!hit) hit.distance = Mathf.Infinity;

        handReady = handTimer <= 0;

        if (handReady && hand.enabled) {
            if (hand.up) {
                // With hitDistanceRange (0, 1) and hitDistanceRandomK 1.2, the strike band is 0 to
                // 1.2 units; closeFight also allows a strike whenever the target is within
                // closeDistance. If the target is outside the band, the timer is not refilled, so
                // the check repeats every frame.
                if (hit.distance >= hitDistanceRange.x * hitDistanceRandomK && hit.distance <= hitDistanceRange.y * hitDistanceRandomK || closeFight && hit.distance <= closeDistance) {
                    hand.HandDown();
                    HandTik();
                    if (dontMoveWhenHit) {
                        movement.Walk(0);
                        MoveTik();
                    }

                }
            } else if (!hand.up) {
                // A lowered hand is raised on the next ready tick, so one strike cycle spans two
                // hand timer periods.
                hand.HandUp();
                HandTik();
            }
        }else {
            // The timer runs down twice as fast when closeFight is set and the target is within
            // closeDistance; this branch also runs while the hand component is disabled.
            float k = (closeFight && hit.distance <= closeDistance) ? 2 : 1;

            handTimer -= Time.deltaTime * k;
        }


        moveReady = moveTimer <= 0;

        if (moveReady) {
            // Closer than the lower bound the fighter walks opposite to the ray (backs off),
            // beyond the upper bound it walks along the ray (approaches), otherwise it stands
            // still; every branch refills the move timer.
            if (hit.distance < moveDistanceRange.x * moveDistanceRandomK) {
                movement.Walk(right ? 1 : -1);
                MoveTik();
            } else if (hit.distance > moveDistanceRange.y * moveDistanceRandomK) {
                movement.Walk(right ? -1 : 1);
                MoveTik();
            } else {
                movement.Walk(0);
                MoveTik();
            }

        } else {
            moveTimer -= Time.deltaTime;
        }
    }

    void HandTik() {
        // True and False fix the flag; any other value makes it a coin flip, rerolled on each hand
        // action.
        dontMoveWhenHit = (dontMoveWhenHitEnum == Enums.isRandom.True) ? true : (dontMoveWhenHitEnum == Enums.isRandom.False) ? false : (UnityEngine.Random.value > 0.5f ? true : false);

        // The delay is added rather than assigned, so time overshot below zero shortens the next
        // wait; it uses the multiplier drawn on the previous call, e.g. handDelay 1 and multiplier
        // 1.3 give 1.3 seconds.
        handTimer += handDelay * handDelayRandomK;
        hitDistanceRandomK = UnityEngine.Random.Range(hitDistanceRandom.x, hitDistanceRandom.y);
        handDelayRandomK = UnityEngine.Random.Range(handDelayRandom.x, handDelayRandom.y);

    }

    void MoveTik() {
        moveTimer += moveDelay * moveDelayRandomK;
        moveDistanceRandomK = UnityEngine.Random.Range(moveDistanceRandom.x, moveDistanceRandom.y);
        moveDelayRandomK = UnityEngine.Random.Range(moveDelayRandom.x, moveDelayRandom.y);
    }
}
