/*
 * Shows the current endless score and the stored best. When the score equals or beats the best,
 * the best label is hidden, because a new record has already made the two numbers equal.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessScore : MonoBehaviour {

    public Text score;
    public Text highScore;

	// Use this for initialization
	void Start () {
        SetScore();
	}

    public void SetScore() {
        score.text = "SCORE: " + EndlessMode.score;
        highScore.text = "BEST: " + EndlessMode.HighScore;
        if (EndlessMode.score >= EndlessMode.HighScore) {
            highScore.gameObject.SetActive(false);
        }
    }

}
