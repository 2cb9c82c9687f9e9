/*
 * Starts level 1 with preferences wiped and checks the lap label, pickup scoring and respawn, and
 * what collisions print.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    public PlayTests()
    {
        PlayerPrefs.DeleteAll();
        Host.Start(1);
    }

    [Fact]
    public void LapTimerShowsTheRunningLapAndRecordsItOnTheWayBackIn()
    {
        Host.Run("wait 0.1");
        Assert.Empty(GUI.labels);
        // Leaving the lap trigger starts the lap, and 65.5 s shows as 01:05. Entering the trigger
        // again records that time as Last.
        Host.Run("exit truck lap");
        Host.Run("wait 65.5");
        Assert.Equal(new[] { "Lap 01:05  Last 00:00" }, GUI.labels);
        Host.Run("enter truck lap");
        Host.Run("wait 0.1");
        Assert.Equal(new[] { "Lap 01:05  Last 01:05" }, GUI.labels);
    }

    [Fact]
    public void PickupsScoreMoveToAnotherSpawnPointAndLeaveAnEffectAtTheTruck()
    {
        // Wood does not score. Two truck pickups make 240, move the pickup to z 90 and leave an
        // effect at the truck's z of 12.
        GameObject.Find("truck").transform.position = new Vector3(0, 0, 12);
        Host.Run("enter truck wood");
        Assert.Equal("", GameObject.Find("score").GetComponent<GUIText>().text);

        Host.Run("enter truck pickup");
        Host.Run("enter truck pickup");
        Assert.Equal("SCORE: 240", GameObject.Find("score").GetComponent<GUIText>().text);
        Assert.Equal(90, GameObject.Find("pickup").transform.position.z);
        Assert.Equal(12, GameObject.Find("pickupEffect(Clone)").transform.position.z);
    }

    [Fact]
    public void AnyColliderEnteringThePickupSpawnsItsText()
    {
        // Wood entering the pickup still spawns the text.
        Host.Run("enter wood pickup");
        Assert.NotNull(GameObject.Find("pickupText(Clone)"));
    }

    [Fact]
    public void ClickingTheTouchPadLogs()
    {
        Assert.Contains("You touched the left button", Phone.Output("click touchpad"));
    }

    [Fact]
    public void CollisionReportsLogGroundContactsOnly()
    {
        // A coin pickup and a wood-on-barrel hit print nothing; only ground contacts print.
        Assert.Equal("", Phone.Output("enter truck c50\nhit wood barrel"));
        Assert.Equal("ontriger enter\n", Phone.Output("enter truck ground"));
        Assert.Equal("collide\n", Phone.Output("hit wood ground"));
        Assert.Equal("MetalBarrelHit", GameObject.Find("barrel").GetComponent<drumcollision1>().drumsound.name);
    }
}
