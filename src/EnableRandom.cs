/*
 * On Start turns on one object picked uniformly from objects; the int Range excludes the upper
 * bound, so the index is always in range.
 */
using UnityEngine;

public class EnableRandom : MonoBehaviour {

    public GameObject[] objects;

    // Use this for initialization
    void Start() {
        int i = Random.Range(0, objects.Length);
        objects[i].SetActive(true);
    }
}
