/*
 * Draws two editor gizmos around the object: a yellow wire sphere of radius dist1 and a green one
 * of radius dist2.
 */
using UnityEngine;

public class CharDebug : MonoBehaviour {

    public float dist1;
    public float dist2;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, dist1);
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, dist2);
    }

}
