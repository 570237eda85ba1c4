/*
 * Runs one tournament match: Start loads the active tournament and stage, enables the matching
 * enemy, background and hero, and raises onStart. While enabled it handles GameManager's win
 * events, advancing the stage or ending the tournament, and publishes the outcome through the
 * static tournamentState and UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TournamentMode : MonoBehaviour {
	[HideInInspector]
	public int currentTournament;
	[HideInInspector]
	public int currentStage;
	public UnityEvent onStart;

	public UnityEvent onPlayer1Win;
	public UnityEvent onPlayer2Win;
	public UnityEvent onTournamentEnded;
	public UnityEvent onFirstStart;

	public static TournamentMode instance;

	public static Enums.TournamentState tournamentState;
	
	void Awake(){
		instance = this;
	}
	
	/// <summary>
	/// Subscriptions pair with OnDisable so the handlers are removed while this object is inactive.
	/// </summary>
	void OnEnable(){
		GameManager.instance.onPlayer1Win.AddListener(OnPlayer1Win);
		GameManager.instance.onPlayer2Win.AddListener(OnPlayer2Win);
	}
	
	void OnDisable(){
		GameManager.instance.onPlayer1Win.RemoveListener(OnPlayer1Win);
		GameManager.instance.onPlayer2Win.RemoveListener(OnPlayer2Win);
	}
	
	void OnPlayer1Win(){
		TournamentManager.SetEnemyState(currentTournament,currentStage,3);
		TournamentManager.currentStage++;

		print(currentStage);


		
		// The stage counter was already incremented, so with 3 enemies a win at stage index 2
		// gives 3, which is not above 3, and the tournament is won.
		if(EnemyPool.instance.tournaments[currentTournament].enemys.Length > TournamentManager.currentStage){
			print(EnemyPool.instance.tournaments[currentTournament].enemys.Length);
			
			TournamentManager.SetEnemyState(currentTournament,currentStage+1,2);
			tournamentState = Enums.TournamentState.Normal;
			onPlayer1Win.Invoke();
		}
		else {
			tournamentState = Enums.TournamentState.Win;
			OnTournamentEnded();
		}
	}
	
	void OnPlayer2Win(){
		tournamentState = Enums.TournamentState.Lose;
		
		onPlayer2Win.Invoke();
	}
	
	void OnTournamentEnded(){
		onTournamentEnded.Invoke();
	}
	
	void Start(){
		LoadLevel.previousMode = Enums.GameMods.Tournament;
		

		currentTournament = TournamentManager.GetActiveTournament();
		currentStage = TournamentManager.currentStage;
		EnemyPool.instance.EnableByStage(currentTournament,currentStage);
		BackPool.instance.EnableByStage(currentTournament,currentStage);
		
		PlayerPool.instance.p1EnableByInt(HeroselectManager.currentHero);

		onStart.Invoke();
		
		// The delayed first-start event fires only when neither side has scored yet.
		if(GameManager.instance.score1==0 && GameManager.instance.score2 == 0){
			Invoke("FirstStart",0.1f);
		}
	}
	
	void FirstStart(){
		onFirstStart.Invoke();
	}
	
	public void SetStartText(Text text){
		// Shown 1-based: stage index 0 with 5 enemies reads STAGE 1 OF 5.
		text.text = "<size=30>STAGE </size>" + (currentStage+1) + "<size=30> OF </size>" + EnemyPool.instance.tournaments[currentTournament].enemys.Length;
	}
}
