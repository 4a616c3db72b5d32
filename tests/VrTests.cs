/*
 * Tests VR mode: from settings it loads level 2 in landscape with no avatar model, and a run
 * starts only from onVrStart. After being caught, input on the VR game-over screen reloads the
 * level with a new, unstarted Player.
 */
using UnityEngine;
using Xunit;

public class VrTests : GameTest
{
    [Fact]
    public void AVrRunStartsFromOnVrStartAndAfterDeathInputReloads()
    {
        Launch();
        Do("tap UiManager addSettings", "tap Settings onVrMode");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Null(GameObject.Find("PlayerAvatar/AvatarModel"));
        Assert.Null(GameObject.Find("VrGameOver"));
        Do("tap UiManager onVrStart");
        Assert.Null(GameObject.Find("charactersBtn"));
        Do("wait 1");
        Assert.InRange(Rider.transform.position.z, 110, 130);
        Assert.Equal(0, Rider.transform.position.x);
        Catch();
        Do("wait 3.6");
        Assert.NotNull(GameObject.Find("VrGameOver"));
        var rider = Rider;
        Do("tap Player onInput");
        Assert.NotSame(rider, Rider);
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(Rider.started);
    }
}
