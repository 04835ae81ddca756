// Stand-in for Game Center through the iOS native plug-in (GameCenterManager, ISN_Logger, GK_* and
// SA.Common.Models): no Apple service. Init signs the player in at once, ReportScore keeps the best
// score of each leaderboard and answers OnScoreSubmitted with it, ShowLeaderboard prints that
// board's kept score. There are no achievements and no leaderboard sets.
using System;
using System.Collections.Generic;
using SA.Common.Models;
using UnityEngine;

namespace SA.Common.Models
{
    public class Result
    {
        public readonly bool IsSucceeded;

        public Result(bool succeeded)
        {
            IsSucceeded = succeeded;
        }
    }
}

public enum GK_TimeSpan
{
    TODAY,
    WEEK,
    ALL_TIME
}

public enum GK_CollectionType
{
    GLOBAL,
    FRIENDS
}

public class GK_Score
{
    public readonly long LongScore;

    public GK_Score(long score)
    {
        LongScore = score;
    }

    public float DecimalFloat_2 { get { return LongScore / 100f; } }
}

public class GK_Leaderboard
{
    public readonly string Id;
    internal long best;

    public GK_Leaderboard(string id)
    {
        Id = id;
    }

    /// <summary>
    /// Both arguments are ignored in this stub, so every time span and collection gives the same
    /// kept best, whereas the plug-in keeps a separate score for each pair.
    /// </summary>
    public GK_Score GetCurrentPlayerScore(GK_TimeSpan timeSpan, GK_CollectionType collection)
    {
        return new GK_Score(best);
    }
}

public class GK_LeaderboardResult : Result
{
    public readonly GK_Leaderboard Leaderboard;

    public GK_LeaderboardResult(GK_Leaderboard leaderboard) : base(true)
    {
        Leaderboard = leaderboard;
    }
}

public class GK_AchievementTemplate
{
    public string Id;
    public float Progress;
}

public class GK_AchievementProgressResult : Result
{
    public GK_AchievementTemplate Achievement;

    public GK_AchievementProgressResult() : base(true)
    {
    }
}

public class GK_PlayerSignatureResult : Result
{
    public GK_PlayerSignatureResult() : base(true)
    {
    }
}

public class GK_LeaderBoardInfo
{
    public string Title;
    public string Description;
    public string Identifier;
}

public class GK_LeaderboardSet
{
    public string Title;
    public string Identifier;
    public string GroupIdentifier;
    public List<GK_LeaderBoardInfo> BoardsInfo = new List<GK_LeaderBoardInfo>();
    public event Action<ISN_LoadSetLeaderboardsInfoResult> OnLoaderboardsInfoLoaded;

    public void LoadLeaderBoardsInfo()
    {
        if (OnLoaderboardsInfoLoaded != null)
        {
            OnLoaderboardsInfoLoaded(new ISN_LoadSetLeaderboardsInfoResult(this));
        }
    }
}

public class ISN_LoadSetLeaderboardsInfoResult : Result
{
    public readonly GK_LeaderboardSet LeaderBoardsSet;

    public ISN_LoadSetLeaderboardsInfoResult(GK_LeaderboardSet set) : base(true)
    {
        LeaderBoardsSet = set;
    }
}

public static class ISN_Logger
{
    public static void Log(object message)
    {
        Debug.Log("ISN: " + message);
    }
}

public static class GameCenterManager
{
    static readonly Dictionary<string, GK_Leaderboard> leaderboards = new Dictionary<string, GK_Leaderboard>();

    public static event Action<GK_AchievementProgressResult> OnAchievementsProgress;
    public static event Action<Result> OnAchievementsReset;
    public static event Action<Result> OnAchievementsLoaded;
    public static event Action<GK_LeaderboardResult> OnScoreSubmitted;
    public static event Action<GK_LeaderboardResult> OnLeadrboardInfoLoaded;
    public static event Action<Result> OnAuthFinished;
    public static event Action<Result> OnLeaderboardSetsInfoLoaded;
    public static event Action<GK_PlayerSignatureResult> OnPlayerSignatureRetrieveResult;

    public static readonly List<GK_AchievementTemplate> Achievements = new List<GK_AchievementTemplate>();
    public static readonly List<GK_LeaderboardSet> LeaderboardSets = new List<GK_LeaderboardSet>();
    public static bool IsPlayerAuthenticated;

    public static void Init()
    {
        IsPlayerAuthenticated = true;
        if (OnAuthFinished != null)
        {
            OnAuthFinished(new Result(true));
        }
    }

    public static GK_Leaderboard GetLeaderboard(string id)
    {
        GK_Leaderboard board;
        if (!leaderboards.TryGetValue(id, out board))
        {
            board = new GK_Leaderboard(id);
            leaderboards[id] = board;
        }
        return board;
    }

    /// <summary>
    /// The context argument is dropped in this stub; the plug-in sends it to Game Center with the
    /// score.
    /// </summary>
    public static void ReportScore(long score, string leaderboardId, long context)
    {
        GK_Leaderboard board = GetLeaderboard(leaderboardId);
        if (score > board.best)
        {
            board.best = score;
        }
        if (OnScoreSubmitted != null)
        {
            OnScoreSubmitted(new GK_LeaderboardResult(board));
        }
    }

    public static void ShowLeaderboard(string leaderboardId)
    {
        Console.WriteLine("(leaderboard " + leaderboardId + ": " + GetLeaderboard(leaderboardId).best + ")");
    }
}
