/*
 * When the menu scene starts after a Tournament, fires the event that matches how the tournament
 * ended. It then resets the tournament state to Normal and clears previousMode, so the check runs
 * only once. A loss after the first stage offers a rewarded-ad continue at most once, tracked by
 * the static firstLose flag. That flag persists across scene loads until a menu with
 * withoutFirstlose clears it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class Menu : MonoBehaviour
{
    public UnityEvent onTournamentLose;
    public UnityEvent onTournamentNormal;
    public UnityEvent onTournamentWin1;
    public UnityEvent onTournamentWin2;
    public UnityEvent onTournamentWin3;
    public bool withoutFirstlose = false;
    public UnityEvent onTryContinueTournament;
    public static bool firstLose = false;

    private void Start()
    {
        if (withoutFirstlose)
        {
            Menu.firstLose = false;
        }
        if(LoadLevel.previousMode == Enums.GameMods.Tournament)
        {
            // A loss at currentStage 0 skips this branch and is handled by the Normal check below.
            if (TournamentMode.tournamentState == Enums.TournamentState.Lose && TournamentMode.instance.currentStage > 0)
            {
                if (TryShowAds())
                {
                    onTryContinueTournament.Invoke();
                }
                else
                {
                    onTournamentLose.Invoke();
                }
            }
            // Either the Normal state or stage 0 leads here, so a loss at stage 0 shows the normal
            // menu.
            if (TournamentMode.tournamentState == Enums.TournamentState.Normal || TournamentMode.instance.currentStage == 0)
            {
                onTournamentNormal.Invoke();
            }
            if (TournamentMode.tournamentState == Enums.TournamentState.Win)
            {
                // Tournament indices 0, 1 and 2 pick the matching win event; any other value fires
                // none.
                int activeTournament = TournamentManager.GetActiveTournament();
                print(activeTournament);
                if(activeTournament == 0)
                {
                    onTournamentWin1.Invoke();
                }
                if (activeTournament == 1)
                {
                    onTournamentWin2.Invoke();
                }
                if (activeTournament == 2)
                {
                    onTournamentWin3.Invoke();
                }
            }
            TournamentMode.tournamentState = Enums.TournamentState.Normal;
        }
        LoadLevel.previousMode = Enums.GameMods.Null;
    }

    public bool TryShowAds()
    {
        // Returns true only while firstLose is unset and a rewarded video is ready, and sets
        // firstLose as it does, so a second call returns false.
        if(!firstLose && UnityADS.instance.rewardedVideoReady)
        {
            Menu.firstLose = true;
            return true;
        }
        return false;
    }
}
