/*
 * Drives a tournament screen's enemy buttons from progress stored by TournamentManager. Start
 * loads the active tournament and each enemy's stored code (0–3) into the per-tournament states
 * and black arrays, then pushes them to the buttons. Only one tournament runs at a time, tracked
 * in the static currentTournament (-1 for none). Starting a tournament unlocks its first enemy and
 * disables the other tournaments. Ending one collapses each enemy back to 0 or 1 and saves.
 */
using UnityEngine;
using UnityEngine.Events;

public class TournamentUi : MonoBehaviour{
    /// <summary>
    /// heads, blackHeads, texts, black and states are read by the same index as enemys, so each
    /// must be at least as long as enemys or the loops below throw.
    /// </summary>
    [System.Serializable]
	public class Tournament
	{
		public string name;
		public GameObject prize;
		public TournamentStartButton startButton;
		public EnemyButton[] enemys;

		public Sprite[] heads;
		public Sprite[] blackHeads;
		public string[] texts;

		public bool[] black;
		public EnemyButton.State[] states;
	}

    public Tournament[] tournaments;

	/// <summary>
	/// Static, so the value is shared by every instance; -1 means no tournament is running.
	/// </summary>
	public static int currentTournament=-1;

    public UnityEvent SnowWarning;

	[ContextMenu("SetHeads")]
	public void SetHeads()
	{
		foreach(Tournament t in tournaments) {
			for (int i = 0; i < t.enemys.Length; i++) {
				if(!t.black[i])
                	t.enemys[i].headSprite = t.heads[i];
				else
					t.enemys[i].headSprite = t.blackHeads[i];
				t.enemys[i].Set();
			}
		}
    }
	/// <summary>
	/// Only black entries get a new sprite; the others keep their current sprite, but every button
	/// is still refreshed through Set.
	/// </summary>
	[ContextMenu("SetBlackHeads")]
	public void SetBlackHeads()
	{
		foreach(Tournament t in tournaments) {
			for (int i = 0; i < t.enemys.Length; i++) {
				if(t.black[i])
					t.enemys[i].headSprite = t.blackHeads[i];
				t.enemys[i].Set();
			}
		}
	}

	[ContextMenu("SetTexts")]
	public void SetTexts()
	{
		foreach(Tournament t in tournaments) {
			for (int i = 0; i < t.enemys.Length; i++) {
                t.enemys[i].text = t.texts[i];
				t.enemys[i].Set();
			}
		}
	}

	[ContextMenu("SetStates")]
	public void SetStates()
	{
		foreach(Tournament t in tournaments) {
			for (int i = 0; i < t.enemys.Length; i++) {
				t.enemys[i].SetState((int)t.states[i]);
			}
		}
	}

	/// <summary>
	/// Puts every enemy of the tournament into state 1 and shows its start button.
	/// </summary>
	public void DisableTournament(int tournament)
	{
		Tournament t = tournaments[tournament];
		for (int i = 0; i < t.enemys.Length; i++) {
			t.enemys[i].SetState(1);
		}
		t.startButton.SetActive(true);
	}

	public void EnableTournament(int tournament)
	{
		Tournament t = tournaments[tournament];
		for (int i = 0; i < t.enemys.Length; i++) {
			t.enemys[i].SetState((int)t.states[i]);
		}
		t.startButton.SetActive(false);
	}

	public void OpenAllInTournament(int tournament)
	{
		Tournament t = tournaments[tournament];
		for (int i = 0; i < t.enemys.Length; i++) {
			t.enemys[i].SetState(2); 
		}
		// Start reloads everything from TournamentManager, so the states shown afterwards depend
		// on what is stored there.
		Start();
	}

	[ContextMenu("Default")]
	public void Default()
	{
		foreach(Tournament t in tournaments) {
			for (int i = 0; i < t.enemys.Length; i++) {
				t.enemys[i].SetState(1); 
			}
			t.startButton.SetActive(true);
		}
	}

	/// <summary>
	/// Refuses to start a second tournament while one is running, raising SnowWarning instead.
	/// </summary>
	public void TryStartTournament(int tournament){
		if (currentTournament != -1) {
			SnowWarning.Invoke();
			return;
		}
		StartTournament(tournament);
	}

	public void StartTournament(int tournament)
	{
		// The first enemy is unlocked both locally and in storage before EnableTournament runs, so
		// the button shows the new state straight away.
		tournaments[tournament].states[0] = EnemyButton.State.State2;
		tournaments[tournament].black[0] = false;
		TournamentManager.SetEnemyState(tournament,0,2);
		EnableTournament(tournament);
		TournamentManager.SetActiveTournament(tournament);
		currentTournament = tournament;
		for (int i = 0; i < tournaments.Length; i++) {
			if(i!=tournament)
				DisableTournament(i);
		}
		Menu.firstLose = false ;
		SetHeads();
	}

    private void EndTournament(int tournament)
	{
		print("T:" + tournament);
		Tournament t = tournaments [tournament];
		TournamentManager.SetActiveTournament(-1);
		currentTournament=-1;
		for (int i = 0; i < t.enemys.Length; i++) {
			// Any stored code other than 0 becomes 1; for example, an enemy at 3 ends at 1 and an
			// enemy at 0 stays 0.
			t.states[i] = (EnemyButton.State)((int)t.states[i] == 0 ? 0 : 1);
			TournamentManager.SetEnemyState(tournament,i,(int)t.states[i] == 0 ? 0 : 1);
		}
		TournamentManager.Save();
	}

	public void EndCurrentTournament()
	{
		// Needs a running tournament; with currentTournament at -1 the array lookup in
		// EndTournament throws.
		EndTournament (currentTournament);
	}

	public void GetEnemyStates()
	{
		for (int t = 0; t < tournaments.Length; t++) {
			Tournament tour = tournaments [t];
			for (int e = 0; e < tour.enemys.Length; e++) {
				// Codes 0 and 1 both map to State1 and differ only in the black flag; a code
				// outside 0–3 leaves the entry unchanged.
				int state = TournamentManager.GetEnemyState(t, e);
				if (state == 0) {
					tour.states [e] = EnemyButton.State.State1;
					tour.black [e] = true;
				}
				if (state == 1) {
					tour.states [e] = EnemyButton.State.State1;
					tour.black [e] = false;
				}
				if (state == 2) {
					tour.states [e] = EnemyButton.State.State2;
					tour.black [e] = false;
				}
				if (state == 3) {
					tour.states [e] = EnemyButton.State.State3;
					tour.black [e] = false;
				}
			}
		}
	}

	/// <summary>
	/// Loading must come before SetBlackHeads and SetStates, because both read the arrays that
	/// GetEnemyStates fills.
	/// </summary>
	public void Start()
	{
        currentTournament = TournamentManager.GetActiveTournament();

        GetEnemyStates ();
        SetBlackHeads ();

		if (currentTournament != -1) {
			EnableTournament(currentTournament);
			for (int i = 0; i < tournaments.Length; i++) {
				if(i!=currentTournament)
					DisableTournament(i);
			}
			SetStates ();
		}
	}
}
