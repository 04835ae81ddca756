/*
 * Connects the game to iOS Game Center through GameCenterManager. Awake attaches the result
 * handlers and initializes the manager, and the handlers mostly log results through ISN_Logger.
 * The public methods show leaderboards and report saved scores. Subscription and Init happen once
 * per run because the guard flag is static, so later instances of this component skip them.
 */
using SA.Common.Models;
using System;
using System.Linq;
using UnityEngine;

public class GameCenterVortex : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by every instance and lasts across scene loads within a run; without
    /// it, a second Awake would add each handler again and call Init twice.
    /// </summary>
    private static bool IsInitialized = false;

	// Use this for initialization
	void Awake () {
        if(!IsInitialized)
        {
            GameCenterManager.OnAchievementsProgress += HandleOnAchievementsProgress;
            GameCenterManager.OnAchievementsReset += HandleOnAchievementsReset;

            GameCenterManager.OnAchievementsLoaded += OnAchievementsLoaded;
            GameCenterManager.OnScoreSubmitted += OnScoreSubmitted;
            GameCenterManager.OnLeadrboardInfoLoaded += OnLeadrboardInfoLoaded;

            // Handlers are attached before Init so they are already in place when its results are
            // raised.
            GameCenterManager.OnAuthFinished +=  OnAuthFinished;
            GameCenterManager.Init();

            IsInitialized = true;
        }
	}

    void OnGUI()
    {

    }
    
   void OnAchievementsLoaded(SA.Common.Models.Result result) {
        ISN_Logger.Log("OnAchievementsLoaded");
        ISN_Logger.Log(result.IsSucceeded);

		if (result.IsSucceeded) {
			ISN_Logger.Log ("Achievements were loaded from iOS Game Center");

			foreach (GK_AchievementTemplate achievment in GameCenterManager.Achievements) {
				ISN_Logger.Log(achievment.Id + ":  " + achievment.Progress); 
			}
		} 
	}

	/// <summary>
	/// Detaches itself first, so each subscription handles one result; then, when at least one set
	/// exists, asks the first set for its leaderboard details, which arrive in
	/// OnLoaderboardsInfoLoaded.
	/// </summary>
	void OnLeaderboardSetsInfoLoaded(SA.Common.Models.Result res) {
		ISN_Logger.Log("OnLeaderboardSetsInfoLoaded");
		GameCenterManager.OnLeaderboardSetsInfoLoaded -= OnLeaderboardSetsInfoLoaded;

		if(res.IsSucceeded) {
			foreach(GK_LeaderboardSet set in GameCenterManager.LeaderboardSets) {
				ISN_Logger.Log(set.Title);
                ISN_Logger.Log(set.Identifier);
                ISN_Logger.Log(set.GroupIdentifier);

			}
		}

		// Without this guard, indexing [0] on an empty list would throw.
		if(GameCenterManager.LeaderboardSets.Count == 0) {
			return;
		}
	
		GK_LeaderboardSet  firstSet = GameCenterManager.LeaderboardSets[0];  
        firstSet.OnLoaderboardsInfoLoaded += OnLoaderboardsInfoLoaded;
		firstSet.LoadLeaderBoardsInfo();

	}
    public void AggiungiScore()
    {

    }

	void OnLoaderboardsInfoLoaded (ISN_LoadSetLeaderboardsInfoResult res) {
		// Detaches from the set that raised the result, so this handler runs once per
		// LoadLeaderBoardsInfo request.
		res.LeaderBoardsSet.OnLoaderboardsInfoLoaded -= OnLoaderboardsInfoLoaded;

		if(res.IsSucceeded) {
			foreach(GK_LeaderBoardInfo info in res.LeaderBoardsSet.BoardsInfo) {
				ISN_Logger.Log(info.Title);
				ISN_Logger.Log(info.Description);
				ISN_Logger.Log(info.Identifier);
			}
		}
	}

	void  HandleOnAchievementsReset (SA.Common.Models.Result obj) {
		ISN_Logger.Log("All Achievements were reset");
	}
	
	void  HandleOnAchievementsProgress (GK_AchievementProgressResult result) {
		if(result.IsSucceeded) {
			GK_AchievementTemplate tpl = result.Achievement;
            ISN_Logger.Log(tpl.Id + ":  " + tpl.Progress);
		}
	
	}

	void  OnScoreSubmitted (GK_LeaderboardResult result) {
		if(result.IsSucceeded) {
			result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);
		}
	}
	/// <summary>
	/// Logs the player's all-time score among friends in both its decimal and long forms.
	/// </summary>
	void  OnLeadrboardInfoLoaded (GK_LeaderboardResult result) {
		if(result.IsSucceeded) {
			GK_Score playerScore = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);
			
			
			ISN_Logger.Log("double score representation: " + playerScore.DecimalFloat_2);
            ISN_Logger.Log("long score representation: " + playerScore.LongScore);
		}
	}
	void  OnScoreSubmitted(SA.Common.Models.Result result) {
		GameCenterManager.OnScoreSubmitted -= OnScoreSubmitted;
		if(result.IsSucceeded) {
			ISN_Logger.Log("Score Submitted");
		} else {
			ISN_Logger.Log("Score Submit Failed");
		}
	}

	void  OnAuthFinished (SA.Common.Models.Result res) {
    }
	void  OnPlayerSignatureRetrieveResult (GK_PlayerSignatureResult result) {
		GameCenterManager.OnPlayerSignatureRetrieveResult -= OnPlayerSignatureRetrieveResult;
    }

    /// <summary>
    /// Leaderboard identifiers passed to GameCenterManager; ShowLeaderBoardsTrofei shows the
    /// trophies board, while the online high-score board is only reported to in this class.
    /// </summary>
    string VortexLeaderboard = "VortexBallUnlimitedLeaderboard";
    string VortexOnlineTrophies = "vortex_ball_unlimited_online";
    string VortexOnlineLeaderboard = "vortex_ball_online_high_score";


    public void ShowLeaderBoards()
    {
        GameCenterManager.ShowLeaderboard(VortexLeaderboard);
    }

    public void ShowLeaderBoardsTrofei()
    {
        GameCenterManager.ShowLeaderboard(VortexOnlineTrophies);
    }

    /// <summary>
    /// Reports the saved high score, trophies and online high score to their three boards, one call
    /// each, reading the values Salvataggio.control holds at call time.
    /// </summary>
    public void ScoreSubmit()
    {

        GameCenterManager.ReportScore(Salvataggio.control.highScore, VortexLeaderboard, 0);
        GameCenterManager.ReportScore(Salvataggio.control.trophies, VortexOnlineTrophies, 0);
        GameCenterManager.ReportScore(Salvataggio.control.highScoreOnline, VortexOnlineLeaderboard, 0);
    }



    static long LB2BestScores;
}
