/*
 * Moves a character sideways at walkSpeed times a direction held in walk (-1, 0 or 1), set by key
 * input or by Walk calls. Each frame it casts two short rays on each side, at the body's origin
 * height and at the collider's top edge, to find walls on layerMask. A blocked side stops movement
 * into it and also moves the body away from it. PushL and PushR take over the direction for 0.3
 * seconds, and while push is set, Walk calls are ignored.
 */
using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour
{
    public float walk;
    public float walkSpeed;
	Animator animator;
	bool nearRwall;
	bool nearLwall;
    public float raySize;
    public LayerMask layerMask;
    float playerWidth;
    float playerHeight;
    public bool KeyInput;
    public KeyCode KeyLeft;
    public KeyCode KeyRight;
    bool push = false;

    private void Awake() {
		animator = GetComponent<Animator> ();
        // extents is half the collider's size; the extra 0.01 starts the rays just outside the
        // player's own collider.
        playerWidth = GetComponent<BoxCollider2D>().bounds.extents.x + 0.01f;
        playerHeight = GetComponent<BoxCollider2D>().bounds.extents.y + 0.01f;
    }

    public void Walk(float i)
    {
        if (! push)
        { walk = i; }
    }

	void Update ()
	{
		CheckWalls ();
        if (KeyInput)
        {
            if (Input.GetKey(KeyLeft))
            {
                Walk(-1);
            }
            else if (Input.GetKey(KeyRight))
            {
                Walk(1);
            }
            else
            {
                Walk(0);
            }
        }
        // && binds tighter than ||, so this reads as (no right wall and walk > 0) or (no left wall
        // and walk < 0 and enabled).
        if (!nearRwall && walk > 0 || !nearLwall && walk < 0 && enabled)
        {
            transform.position += new Vector3(walkSpeed * walk * Time.deltaTime, 0);
        }
        animator.SetBool("Walk", walk != 0);
        if (nearRwall)
        {
            // Being near a wall moves the body away from it at full walkSpeed each frame, even
            // when walk is 0, and turns the walk animation on.
            transform.position += new Vector3(walkSpeed * -1 * Time.deltaTime, 0);
            animator.SetBool("Walk", true);

        }
        if (nearLwall)
        {
            transform.position += new Vector3(walkSpeed * 1 * Time.deltaTime, 0);
            animator.SetBool("Walk", true);
        }
    }

    void CheckWalls ()
	{
        nearLwall = Physics2D.Raycast(new Vector2(transform.position.x - playerWidth, transform.position.y), -Vector2.right, raySize, layerMask) || Physics2D.Raycast(new Vector2(transform.position.x - playerWidth, transform.position.y + playerHeight), -Vector2.right, raySize, layerMask);
        nearRwall = Physics2D.Raycast(new Vector2(transform.position.x + playerWidth, transform.position.y), Vector2.right, raySize, layerMask) || Physics2D.Raycast(new Vector2(transform.position.x + playerWidth, transform.position.y + playerHeight), Vector2.right, raySize, layerMask);
    }

    public void SetKeyInput(bool b)
    {
        KeyInput = b;
    }

    public void PushL()
    {
        StartCoroutine("ePushL");
    }

    public void PushR()
    {
        StartCoroutine("ePushR");
    }

    System.Collections.IEnumerator ePushL()
    {
        push = true;
        // PushL moves the body toward +x and PushR toward -x, each for 0.3 s, after which walk
        // returns to 0 and input is accepted again.
        walk = 1;
        yield return new WaitForSeconds(0.3f);
        walk = 0;
        push = false;
    }

    System.Collections.IEnumerator ePushR()
    {
        push = true;
        walk = -1;
        yield return new WaitForSeconds(0.3f);
        walk = 0;
        push = false;
    }
}
