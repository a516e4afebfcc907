/*
 * Plays the drive scene through host commands and checks the scene, PlayerPrefs, Social's reports
 * and the log. The tests cover tutorial paging, a pedestrian's waypoint turns and disturbance, and
 * a passenger's walk, ride, exit and knock-down. Find gives null once an object has left the
 * scene.
 */
using UnityEngine;
using Xunit;

public class DriveTests : HostTest
{
    [Fact]
    public void TutorialStepsAndFinishes()
    {
        Run("Social ShowLeaderboard", "Menu onPlay");
        Assert.Null(Find("HUD"));
        Run("Tutorial UpdateTutorial");
        Assert.Null(Find("Page0"));
        Assert.NotNull(Find("Page1"));
        Run("Tutorial PreviousTutorial");
        Assert.NotNull(Find("Page0"));
        Assert.Null(Find("Page1"));
        // From the first page, three more steps close the tutorial and bring up the HUD.
        Run("Tutorial UpdateTutorial", "Tutorial UpdateTutorial", "Tutorial UpdateTutorial");
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(Find("HUD"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.True(Social.reports.ContainsKey("YOUR_ACHIEVEMENT_TUTORIAL_ID"));
    }

    [Fact]
    public void FinishedTutorialIsSkipped()
    {
        Run("prefs Tutorial 1", "Menu onPlay");
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(Find("HUD"));
    }

    [Fact]
    public void PedestrianTurnsToEachWaypointInTurn()
    {
        Run("Menu onPlay", "frames 49");
        Assert.InRange(Find("Human").eulerAngles.y, 57f, 57.6f);
        // Each move sets the pedestrian on a waypoint, and the check after it shows the pedestrian
        // now faces the next one, here along +z.
        Run("move Human 10,0,0", "frames 100");
        Assert.True(Find("Human").forward.z > 0.99f);
        Run("move Human 10,0,10", "frames 100");
        Assert.True(Find("Human").forward.x < -0.99f);
        Run("move Human 0,0,10", "frames 150");
        // Both components beyond 0.7, just under cos 45° ≈ 0.707, hold the heading close to
        // halfway between +x and -z.
        Assert.True(Find("Human").forward.x > 0.7f && Find("Human").forward.z < -0.7f);
    }

    [Fact]
    public void OnlyAVehicleDisturbsAPedestrianOnce()
    {
        Run("Menu onPlay", "enter Human Car", "enter Human Car");
        Assert.Equal(1, Count("Play sound Disturb"));
        // Sixty frames and touching the Handle, which is not a vehicle, add no Disturb sound, but
        // a later Car entry plays it a second time.
        Run("frames 60", "enter Human Handle");
        Assert.Equal(1, Count("Play sound Disturb"));
        Run("enter Human Car");
        Assert.Equal(2, Count("Play sound Disturb"));
    }

    [Fact]
    public void PassengerWalksAtHalfSpeedToTheStoppingDistance()
    {
        Run("Menu onPlay", "Passenger SetDestination 17,0,10", "frames 49");
        // The expected z of about 1.75 is half the agent's default speed of 3.5.
        Assert.InRange(Find("Passenger").position.z, 1.74f, 1.76f);
        Run("frames 500");
        // After 500 more frames the passenger rests about one unit short of the destination's z of
        // 10.
        Assert.InRange(Find("Passenger").position.z, 8.99f, 9.04f);
    }

    [Fact]
    public void PassengerRidesOnlyWhileGameplayIsBlocked()
    {
        Run("Menu onPlay", "set GameControl CanPlay true", "stay Passenger Handle", "frames 100");
        // With CanPlay true, staying at the Handle starts no ride, and the passenger's x is still
        // exactly 17.
        Assert.Equal(17, Find("Passenger").position.x);
        Run("set GameControl CanPlay false", "stay Passenger Handle", "frames 150");
        Assert.Equal(1, Count("OnStartMission(True)"));
        // Riding means being parented to Seat and sitting on it. Getting out unparents the
        // passenger at the Handle, and 500 frames later it is gone.
        Assert.Equal("Seat", Find("Passenger").parent.gameObject.name);
        Assert.True(Vector3.Distance(Find("Seat").position, Find("Passenger").position) < 0.01f);
        Run("set Passenger getOut true", "frames 150");
        Assert.Equal(1, Count("OnStartMission(False)"));
        Assert.Null(Find("Passenger").parent);
        Assert.True(Vector3.Distance(Find("Handle").position, Find("Passenger").position) < 0.01f);
        Run("frames 500");
        Assert.Null(Find("Passenger"));
    }

    [Fact]
    public void OnlyAFastVehicleKnocksAPassengerDown()
    {
        Run("Menu onPlay", "hit Passenger Car 4");
        Assert.NotNull(Find("Passenger").GetComponent<Passenger>());
        // A hit at 8 kills where one at 4 did not. The Passenger component goes, and the body
        // turns ragdoll, with the Animator off and its limbs under physics.
        Run("hit Passenger Car 8");
        Assert.Null(Find("Passenger").GetComponent<Passenger>());
        Assert.False(Find("Passenger").GetComponent<Animator>().enabled);
        Assert.False(Find("Limb0").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Find("Limb1").GetComponent<Collider>().enabled);
        Assert.Equal(1, Count("Play sound Death"));
        Run("frames 500");
        Assert.Null(Find("Passenger"));
    }
}
