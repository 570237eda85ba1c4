/*
 * Each time it is enabled, starts an endless loop that waits a random time within randomDelayRange
 * seconds, then calls Play(0) on the Animator, and repeats.
 */
using UnityEngine;
using System.Collections;

public class AnimationRandomDelay : MonoBehaviour {
    Animator animator;
    public Vector2 randomDelayRange = new Vector2(1, 4);

    void OnEnable() {
        animator = GetComponent<Animator>();
        StartCoroutine(AnimationAfterDelay());
    }

    public IEnumerator AnimationAfterDelay() {
        while (true) {
            yield return new WaitForSeconds(Random.Range(randomDelayRange.x, randomDelayRange.y));
            animator.Play(0);
        }
    }
}
