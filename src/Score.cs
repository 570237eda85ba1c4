/*
 * Shows each player's score by turning on that many images, first restoring the saved scores at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

    public static Score instance;

    [Header("   Images")]
    public Image[] player1_0;
    public Image[] player2_0;
    public Image[] player1_1;
    public Image[] player2_1;

    void Start () {
		instance = this;

       SetScorePlayer1(GameManager.instance.score1);
	   SetScorePlayer2(GameManager.instance.score2);
    }	
   
	/// <summary>
	/// Only switches images on and never off, and s must not exceed the array's length.
	/// </summary>
	public void SetScorePlayer1(int s)
   {
       for (int i = 0; i < s; i++)
       { player1_1[i].gameObject.SetActive(true); }
   }

   public void SetScorePlayer2(int s)
   {
       for (int i = 0; i < s; i++)
       { player2_1[i].gameObject.SetActive(true); }
   }

    /// <summary>
    /// Increments the score, refreshes the images and then calls GameManager.OneDown, in that
    /// order.
    /// </summary>
    public void AddScorePlayer1()
    {
        GameManager.instance.score1++;
        SetScorePlayer1(GameManager.instance.score1);
        GameManager.instance.OneDown();
    }

    public void AddScorePlayer2()
    {
        GameManager.instance.score2++;
        SetScorePlayer2(GameManager.instance.score2);
        GameManager.instance.OneDown();
    }
}
