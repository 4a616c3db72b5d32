/*
 * Drives a run to game over through GameTest helpers and checks what the game-over screen does
 * next. Do runs scripted steps such as "tap Player onStartBtnPressed" (an object name and a
 * method) or "wait 2" (seconds). The tests check the score text, the best-score badge and its
 * save, score reporting and sign-in through the Social stub, the ad reward, the snapshot photo,
 * and replaying with coins and best kept.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : GameTest
{
    [Fact]
    public void GameOverShowsTheScoreMarksANewBestShowsThePhotoAndSendsTheScore()
    {
        Launch();
        // Signed in before the run; Social.scores then gets exactly one entry, which must match
        // the run's score.
        Social.localUser.Authenticate(_ => { });
        Do("tap Player onStartBtnPressed", "wait 2");
        Catch();
        Do("tap Player onSkipContinueBtn");
        // The shown score is the distance truncated, e.g. 37.8 m becomes 37; the text, the saved
        // best and the report all use it.
        int score = (int)Rider.dist;
        Assert.Equal("You surfed " + score + "m", Find<Text>("GameOver/ResultTx").text);
        Assert.NotNull(GameObject.Find("GameOver/BestScore"));
        Assert.Equal(score, ES2.Load<int>("bestScore"));
        Assert.Equal("photo_thumb_kai", Find<Image>("GameOver/Photo").sprite.name);
        Assert.Equal("Watch an ad for 20 coins", Find<Text>("GameOver/AdTx").text);
        Assert.Equal(score, Social.scores.Single().score);
    }

    [Fact]
    public void ATieIsNotANewBest()
    {
        StartRun();
        Do("wait 2");
        Catch();
        // Setting the best to exactly this run's score, after the catch but before skipping the
        // continue, makes a tie: no badge and nothing reported.
        Data.bestScore = (int)Rider.dist;
        Do("tap Player onSkipContinueBtn");
        Assert.Null(GameObject.Find("GameOver/BestScore"));
        Assert.Empty(Social.scores);
    }

    [Fact]
    public void LeaderboardsSignsInAndShowsTheBoardThenSettingsCanDisconnect()
    {
        GameOver();
        // Tapped while signed out, so the tap itself has to sign in before the board is logged to
        // Debug.history.
        Do("tap GameOver onShowLeaderboards");
        Assert.True(Social.localUser.authenticated);
        Assert.Contains(Debug.history, line => line.StartsWith("leaderboard:"));
        Do("tap GameOver onSelectPlayAgainBtn", "tap UiManager addSettings");
        // The Social stub signs in under the machine's user name, so the label shows that name.
        Assert.Equal("connected as " + System.Environment.UserName, Find<Text>("Settings/UserNameTx").text);
        Do("tap Settings onDisconnect");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("not signed in", Find<Text>("Settings/UserNameTx").text);
    }

    [Fact]
    public void TheAdGivesTheRewardAndGameOverShowsAgain()
    {
        GameOver();
        int coins = Data.coins;
        Do("tap GameOver onSelectShowAd");
        // Reads the saved value, so the 20 coins must be stored, not just added in memory.
        Assert.Equal(coins + 20, ES2.Load<int>("coins"));
        Assert.Null(GameObject.Find("Ad"));
        // After the ad closes, exactly one game-over screen is back, not a duplicate.
        Assert.Equal(1, Count("GameOver"));
    }

    [Fact]
    public void TheSnapshotPosesTheRiderWithTheScoreAndSavesThePhoto()
    {
        GameOver();
        int score = (int)Rider.dist;
        Do("tap GameOver onSelectSnapshot");
        Assert.Null(GameObject.Find("GameOver"));
        Assert.Equal("You surfed " + score + "m", Find<Text>("SnapScoreTx").text);
        var pose = GameObject.Find("SnapshotPlayer").transform;
        Assert.Equal(new[] { "kai(Clone)", "longboard(Clone)" }, pose.Cast<Transform>().Select(t => t.gameObject.name));
        Assert.All(pose.Cast<Transform>(), t => Assert.Equal(9, t.gameObject.layer));
        // Checked to one decimal place, so the pose is turned 140 degrees about the vertical axis.
        Assert.Equal(140, pose.eulerAngles.y, 1);
        Do("wait 1.6");
        // The file name is built from the score: a score of 37 gives surf_37m.png in
        // persistentDataPath.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "surf_" + score + "m.png")));
        Assert.Null(GameObject.Find("SnapShot"));
        Assert.Equal(1, Count("GameOver"));
    }

    [Fact]
    public void PlayAgainReloadsMainKeepingCoinsAndBest()
    {
        GameOver();
        Data.coins = 12;
        int best = Data.bestScore;
        var oldRider = Rider;
        Do("tap GameOver onSelectPlayAgainBtn");
        Assert.NotSame(oldRider, Rider);
        Assert.Equal(0, Rider.dist);
        // Reloading main must not add a second PlayerData, so the kept one carries coins and best
        // into the new run.
        Assert.Equal(1, Count("PlayerData"));
        Assert.Equal(12, Data.coins);
        Assert.Equal(best, Data.bestScore);
        Assert.Null(GameObject.Find("GameOver"));
    }
}
