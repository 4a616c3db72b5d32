/*
 * Tests the course of a run: launch, forward motion and steering, segment recycling, coin pickup,
 * being caught, continuing and skipping. Time advances through "wait" commands or single Host.Step
 * calls, and events are forced by placing objects directly, as Catch does with the wave.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void LaunchReachesMainWithOneOfEachKeptObject()
    {
        Launch();
        // Level 1 is the main scene reached after the splash.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("TransitionDolphin"));
        Assert.Equal(1, Count("PlayerData"));
        Assert.Equal(1, Count("BgMusic"));
        Do("wait 1");
        Assert.Contains("recording started", Debug.history);
    }

    [Fact]
    public void ARunGainsDistanceWithTheWaveChasingAndTheCameraFollowing()
    {
        StartRun();
        Do("wait 2");
        // Two seconds of riding should cover about 120 units; the range allows for frame stepping.
        Assert.InRange(Rider.transform.position.z, 110, 130);
        Assert.Equal(Mathf.Floor(Rider.dist) + "m", Find<Text>("ScoreTx").text);
        Assert.Equal(50, Find<BackWave>("BackWave").speed);
        // Camera z must sit 25 units ahead of the rider, to two decimals.
        Assert.Equal(Rider.transform.position.z + 25, Find<Camera>("FollowCam").transform.position.z, 2);
    }

    [Fact]
    public void ThePointerTurnsTheHeadingAndTheRiderDriftsSideways()
    {
        StartRun();
        Do("point 600", "wait 1");
        // Euler angles run 0 to 360, so the left turn from pointer 400 reads as 300 to 330.
        Assert.InRange(Rider.transform.eulerAngles.y, 30, 60);
        Assert.True(Rider.transform.position.x > 10);
        Do("point 400", "wait 2");
        Assert.InRange(Rider.transform.eulerAngles.y, 300, 330);
    }

    [Fact]
    public void SegmentsFarBehindAreMovedAheadAndTheFirstFiveStartEmpty()
    {
        Launch();
        var segments = Find<LevelManager>("LevelManager").segmentStack;
        Assert.All(segments.Take(5), s => Assert.True(s.transform.FindChild("Empty").gameObject.activeSelf));
        Rider.transform.position = new Vector3(0, 0, 700);
        Host.Step();
        // After the rider jumps to z 700, one step moves the first eight segments ahead to 1000
        // through 1350, 50 apart, while the ninth stays at 400.
        Assert.Equal(new[] { 1000f, 1050f, 1100f, 1150f, 1200f, 1250f, 1300f, 1350f, 400f }, segments.Take(9).Select(s => s.transform.position.z));
    }

    [Fact]
    public void ACoinUnderTheBoardAddsOneSavesAndGoesAway()
    {
        Launch();
        var coin = Object.FindObjectsOfType(typeof(PickUp)).Cast<PickUp>().First();
        Rider.transform.position = coin.transform.position;
        Host.Step();
        Assert.Equal(1, Data.coins);
        Assert.Equal(1, ES2.Load<int>("coins"));
        // The coin is gone only after a further step; a destroyed Unity object compares false.
        Host.Step();
        Assert.False(coin);
        Assert.Contains("play coin", Debug.history);
    }

    [Fact]
    public void TurningTooFarGetsCaughtCountsDownClearsThePathAndEndsInGameOver()
    {
        StartRun();
        Do("wait 3", "point 1000");
        // Steers hard and steps up to 90 frames until the rider is caught.
        for (int i = 0; i < 90 && Rider.alive; i++) Host.Step();
        Assert.False(Rider.alive);
        Assert.Equal("(3)", Find<Text>("ResurectBtn/Countdown").text);
        Assert.Null(GameObject.Find("GameOver"));
        // Every segment less than 150 ahead of the rider must be switched to its empty form.
        var ahead = Find<LevelManager>("LevelManager").segmentStack.Where(s => s.transform.position.z < Rider.transform.position.z + 150);
        Assert.All(ahead, s => Assert.True(s.transform.FindChild("Empty").gameObject.activeSelf));
        // 3.6 seconds outlasts the countdown started at "(3)".
        Do("wait 3.6");
        Assert.Equal(1, Count("GameOver"));
        Assert.Null(GameObject.Find("ResurectBtn"));
        Assert.Null(GameObject.Find("VrGameOver"));
        var rider = Rider;
        // Outside VR, input after game over keeps the same Player and reloads nothing.
        Do("tap Player onInput");
        Assert.Same(rider, Rider);
    }

    [Fact]
    public void ContinueWithEnoughCoinsPaysAndRidesOn()
    {
        StartRun();
        Data.coins = 15;
        Catch();
        Do("tap Player attemptResurect", "wait 2");
        // The continue costs 10, so 15 coins leave 5 in the save.
        Assert.Equal(5, ES2.Load<int>("coins"));
        Assert.True(Rider.alive);
        Assert.Equal(60, Rider.zSpeed);
        float z = Rider.transform.position.z;
        Do("wait 4");
        // Four more seconds must carry the rider over 200 units further, still level at y 0.
        Assert.True(Rider.transform.position.z > z + 200);
        Assert.Equal(0, Rider.transform.position.y);
        Assert.Null(GameObject.Find("GameOver"));
        Catch();
        Do("wait 3.6");
        Assert.Equal(1, Count("GameOver"));
    }

    [Fact]
    public void ContinueWithTooFewCoinsShowsTheWarningUntilTheButtonIsShownAgain()
    {
        StartRun();
        // Three coins are too few, so the warning replaces the label until the button is shown
        // again two seconds later.
        Data.coins = 3;
        Catch();
        Do("tap Player attemptResurect");
        Assert.Equal(3, Data.coins);
        Assert.NotNull(GameObject.Find("ResurectBtn/warningTx"));
        Assert.Null(GameObject.Find("ResurectBtn/tx"));
        Do("wait 2");
        Assert.Null(GameObject.Find("ResurectBtn/warningTx"));
        Assert.NotNull(GameObject.Find("ResurectBtn/tx"));
        Assert.NotNull(GameObject.Find("ResurectBtn/coinsTx"));
        Assert.NotNull(GameObject.Find("ResurectBtn/coin"));
    }

    [Fact]
    public void SkipGivesOneGameOver()
    {
        StartRun();
        Catch();
        Do("tap Player onSkipContinueBtn");
        Assert.Equal(1, Count("GameOver"));
        Assert.Null(GameObject.Find("ResurectBtn"));
        // Waiting past the countdown must not add a second GameOver.
        Do("wait 4");
        Assert.Equal(1, Count("GameOver"));
    }
}
