/*
 * Runs one scripted playthrough for each job of the game: level selection, truck purchase, level
 * start, countdown, parking, completion, failure, weather, lights, sound, traffic, camera triggers
 * and scenery. Each test starts a scene through the base class, drives it with Run steps and reads
 * back object activity, texts, fill amounts, positions and PlayerPrefs. PlayerPrefs are cleared
 * only in the base constructor, so later phases of a test build on the cash and progress of
 * earlier ones.
 */
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, with the rules and branches that the job rests on.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void LevelSelectionOpensSavedLevelsAndLoadsTheNextScene()
    {
        // StoryMode 5 should leave forest levels 1 to 5 open, and RescueMode 10 should open the
        // Desert button and hide both the rescue lock and the unlock-all offer.
        PlayerPrefs.SetInt("StoryMode", 5);
        PlayerPrefs.SetInt("RescueMode", 10);
        Start("LevelSelection");
        for (int i = 1; i <= 10; i++)
        {
            Assert.Equal(i > 5, Active("ForestLock" + i));
        }
        Assert.True(Find("Desert").GetComponent<Button>().interactable);
        Assert.False(Active("RescueModeLock"));
        Assert.False(Active("UnlockAll"));

        // With no saved progress, only level 1 stays unlocked and the unlock-all offer shows.
        PlayerPrefs.DeleteAll();
        GameConstant.currenMode = GameConstant.Modes.Rescue;
        Start("LevelSelection");
        for (int i = 1; i <= 10; i++)
        {
            Assert.Equal(i > 1, Active("ForestLock" + i));
        }
        Assert.False(Find("Desert").GetComponent<Button>().interactable);
        Assert.True(Active("UnlockAll"));
        // The mode was set to Rescue just above, so this checks that a forest click switches the
        // mode back to Story as well as storing the level.
        Run("LevelSelection forestLevelClicked 3");
        Assert.Equal(3, GameConstant.currentLevel);
        Assert.Equal(GameConstant.Modes.Story, GameConstant.currenMode);
        for (int i = 1; i <= 10; i++)
        {
            Assert.Equal(i == 3, Active("ForestSelected" + i));
        }
        Run("LevelSelection playuttonlicked");
        Assert.NotNull(Find("TruckSelection"));

        Start("LevelSelection");
        // Escape leaves no objects in the player loop, so the whole scene is gone.
        Run("key Escape");
        Assert.Empty(PlayerLoop.objects);
    }

    [Fact]
    public void TruckSelectionWrapsShowsCostsBuysAndSelects()
    {
        Start("TruckSelection");
        // Going left from the first truck wraps to Truck3, which proves there are three trucks;
        // Truck3 is unowned, so its cost shows and the play button hides.
        Run("TruckSelection LeftButtonClicked");
        Assert.True(Active("Truck3"));
        Assert.False(Active("Truck1"));
        Near(0.9f, Fill("SpeedBar"));
        Near(0.8f, Fill("BrakeBar"));
        Near(0.9f, Fill("AccelerationBar"));
        Near(0.6f, Fill("StabilityBar"));
        Assert.Equal("5000$", Text("CostText"));
        Assert.False(Active("PlayButton"));
        Run("TruckSelection RightButtonClicked");
        Assert.True(Active("Truck1"));
        Assert.True(Active("PlayButton"));

        // Buying Truck2 with 0 cash must neither spend anything nor go below zero, and it opens
        // the buy dialogue instead.
        Run("TruckSelection RightButtonClicked", "TruckSelection BuyButtonClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("Cash", 0));
        Assert.True(Active("BuyDialogue"));
        PlayerPrefs.SetInt("Cash", 2500);
        Run("TruckSelection BuyButtonClicked");
        // 2500 - 500 shows that Truck2 costs 2000.
        Assert.Equal(500, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal("500$", Text("CashText"));
        // Leaving Truck2 and coming back must show it as owned (play button on) and must close the
        // stale buy dialogue.
        Run("TruckSelection RightButtonClicked", "TruckSelection LeftButtonClicked");
        Assert.True(Active("PlayButton"));
        Assert.False(Active("BuyDialogue"));

        Run("TruckSelection SelectButtonClicked");
        // Selecting stores the 1-based truck number and moves on to the gameplay scene.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedTruck", 0));
        Assert.NotNull(Find("GamePlay"));
    }

    [Fact]
    public void RewardedVideoInTruckSelectionPaysCash()
    {
        PlayerPrefs.SetInt("Cash", 300);
        Start("TruckSelection");
        Run("TruckSelection WatchVideoClicked");
        // The video pays 200: 300 becomes 500.
        Assert.Equal(500, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal("500$", Text("CashText"));
    }

    [Fact]
    public void LevelStartPlacesTheSelectedTruckInTheChosenLevel()
    {
        PlayerPrefs.SetInt("SelectedTruck", 2);
        Level(GameConstant.Modes.Rescue, 3);
        Start("GamePlayForest");
        // Only the saved truck is shown, and it stays kinematic until the objective is
        // acknowledged.
        Assert.Equal(new[] { false, true, false }, new[] { Active("Truck1"), Active("Truck2"), Active("Truck3") });
        Assert.True(Find("Truck2").GetComponent<Rigidbody>().isKinematic);
        // In rescue mode the truck starts at the rescue start object numbered by the current
        // level.
        Near(Find("RescueStart3").transform.position, Find("Truck2").transform.position);
        for (int i = 1; i <= 10; i++)
        {
            Assert.False(Active("StoryLevel" + i));
            // Only the one level root that matches both mode and number is active.
            Assert.Equal(i == 3, Active("RescueLevel" + i));
        }
        Assert.True(Active("Objective"));
        Assert.Equal("RescueLevel3: drive to the first stop", Text("ObjectiveText"));
    }

    [Fact]
    public void CountdownRunsOncePausesAndResumes()
    {
        Start("GamePlayForest");
        // Acknowledging the objective releases the truck and starts a countdown of 02:00.
        Run("GamePlay okButtonClicked");
        Assert.False(Find("Truck1").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("02:00", Text("TimeText"));
        Run("wait 2");
        Assert.Equal("01:58", Text("TimeText"));
        // A second ok click must not restart the clock: one more second gives 01:57, not 01:59.
        Run("GamePlay okButtonClicked", "wait 1");
        Assert.Equal("01:57", Text("TimeText"));
        // The clock stays at 01:57 for the 3 s of pause and resumes with the next second after
        // Resume.
        Run("GamePlay puaseButtonClicked", "wait 3");
        Assert.True(Active("Pause"));
        Assert.Equal("01:57", Text("TimeText"));
        Run("GamePlay ResumeButtonClicked", "wait 1");
        Assert.Equal("01:56", Text("TimeText"));
        Run("GamePlay Next");
        Assert.NotNull(Find("LevelSelection"));
    }

    [Fact]
    public void ParkingFillsTheGaugeOnlyForAnUnbrokenStayOfTheTruck()
    {
        Start("GamePlayForest");
        Run("GamePlay okButtonClicked", "enter StoryLevel1Stop1 Car", "wait 2");
        // A non-player car inside the stop must not fill the gauge.
        Assert.Equal(0, Fill("StoryLevel1Stop1Gauge"));
        Run("enter StoryLevel1Stop1 Truck1", "wait 2");
        // After 2 s the gauge is about half full, so a full park takes about 4 s.
        Assert.InRange(Fill("StoryLevel1Stop1Gauge"), 0.4f, 0.6f);
        Run("exit StoryLevel1Stop1 Truck1");
        // Leaving the stop resets the gauge to zero instead of keeping the progress.
        Assert.Equal(0, Fill("StoryLevel1Stop1Gauge"));
        Run("enter StoryLevel1Stop1 Truck1", "wait 4.2");
        // By 4.2 s the gauge has completed: the stop camera takes over and the driving controls
        // hide.
        Assert.True(Active("StoryLevel1Stop1Camera"));
        Assert.False(Active("Controls"));
        // After 2 more s the camera gives way to the controls, and the next stop and its objective
        // appear.
        Run("wait 2");
        Assert.False(Active("StoryLevel1Stop1Camera"));
        Assert.True(Active("Controls"));
        Assert.False(Active("StoryLevel1Stop1"));
        Assert.True(Active("StoryLevel1Stop2"));
        Assert.True(Active("Objective"));
        Assert.Equal("StoryLevel1: park at the second stop", Text("ObjectiveText"));
    }

    [Fact]
    public void LevelCompletePaysUnlocksAsksForRatingAndOffersSurprise()
    {
        Start("GamePlayForest");
        // Park stays 6.5 s on the first stop, enough for the gauge and the camera hand-off to
        // finish.
        Park("StoryLevel1Stop1");
        Run("GamePlay okButtonClicked", "enter StoryLevel1Stop2 Truck1", "wait 5.3");
        // At the last stop the completion appears between 5.3 s and 6.0 s: about 4 s to park plus
        // the camera delay.
        Assert.False(Active("LevelComplete"));
        Run("wait 0.7");
        Assert.True(Active("LevelComplete"));
        Assert.Equal(500, PlayerPrefs.GetInt("Cash", 0));
        // Finishing level 1 pays 500 and opens story level 2.
        Assert.Equal(2, PlayerPrefs.GetInt("StoryMode", 0));
        Assert.False(Active("RateDialogue"));
        // The surprise offer moves the truck to its spawn and returns to driving.
        Run("StoryLevel1 Surprise");
        Near(Find("SurpriseSpawn").transform.position, Find("Truck1").transform.position);
        Assert.True(Active("Controls"));
        Assert.False(Active("LevelComplete"));

        // Cash from the first run is kept, so the 500 earned here is added to make 1000.
        PlayerPrefs.SetInt("StoryMode", 5);
        PlayerPrefs.SetInt("RateCountGP", 2);
        Start("GamePlayForest");
        Park("StoryLevel1Stop1");
        Park("StoryLevel1Stop2");
        // The second Park's 6.5 s plus 1.5 s gives the same 8 s as the first run before the
        // checks.
        Run("wait 1.5");
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash", 0));
        // Replaying level 1 with StoryMode at 5 must not lower the saved progress.
        Assert.Equal(5, PlayerPrefs.GetInt("StoryMode", 0));
        // With RateCountGP at 2 the rating dialogue shows, which it did not do in the first run
        // with the count unset.
        Assert.True(Active("RateDialogue"));
    }

    [Fact]
    public void EachSceneTypeSetsItsWeather()
    {
        string[] skies = { "DaySkybox", "NightSkybox", "RainSkybox", "NightSkybox", "RainSkybox" };
        // Expected blue channel of the directional light on a 0 to 255 scale; the light's 0 to 1
        // value is scaled by 255 when compared.
        float[] blues = { 251, 36, 169, 36, 169 };
        for (int level = 1; level <= 5; level++)
        {
            Level(GameConstant.Modes.Story, level);
            Start("GamePlayForest");
            Near(blues[level - 1], Find("DirectionalLight").GetComponent<Light>().color.b * 255);
            Assert.Equal(skies[level - 1], RenderSettings.skybox.name);
            // Levels 3 and 4 show rain; level 5 shows snow but keeps the rain sky and light.
            Assert.Equal(level == 3 || level == 4, Active("Rain"));
            Assert.Equal(level == 5, Active("Snow"));
        }
    }

    [Fact]
    public void HazardsFailTheLevel()
    {
        Start("GamePlayForest");
        Run("GamePlay okButtonClicked", "enter Obstacle Truck1");
        // The spark is placed at the obstacle, and the fail text is set at once.
        Assert.True(Active("Spark"));
        Near(Find("Obstacle").transform.position, Find("Spark").transform.position);
        Assert.Equal("Yu Need To Be Carefull While Driving", Text("FailText"));
        Run("wait 1");
        // After 1 s the truck is frozen, but the fail panel waits until about 4 s after the hit.
        Assert.True(Find("Truck1").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Active("LevelFail"));
        Run("wait 3.1");
        Assert.True(Active("LevelFail"));

        Start("GamePlayForest");
        Run("enter Soldier Truck1", "wait 1.1");
        Assert.Equal("You Killed a solider.", Text("FailText"));
        // A later hazard overwrites the fail text: cargo touching the ground replaces the soldier
        // message.
        Run("enter Cargo Ground", "wait 1.1");
        Assert.Equal("You dropped the Important weapons ", Text("FailText"));

        Start("GamePlayForest");
        // Calling the fail method directly takes the same delayed path to the fail panel.
        gamePlay.GameFailDel();
        Run("wait 3.1");
        Assert.True(Active("LevelFail"));
    }

    [Fact]
    public void LightsSwitchTheSelectedTrucksLightsAndButtons()
    {
        PlayerPrefs.SetInt("SelectedTruck", 2);
        Start("GamePlayForest");
        // Only the selected truck's headlight turns on, and the on and off buttons swap.
        Run("Lights headLightOnFunction");
        Assert.True(Active("Truck2HeadLight"));
        Assert.False(Active("Truck1HeadLight"));
        Assert.True(Active("HeadLightOff"));
        Assert.False(Active("HeadLightOn"));
        Run("Lights headLightOffFunction");
        Assert.False(Active("Truck2HeadLight"));
        Assert.True(Active("HeadLightOn"));
        // Indicators exclude each other: turning on the right one turns off the left one, and the
        // reverse.
        Run("Lights leftIndicatorOnFunction", "Lights rightIndicatorOnFunction");
        Assert.False(Active("Truck2LeftIndicator"));
        Assert.True(Active("Truck2RightIndicator"));
        Assert.True(Active("LeftIndicatorOn"));
        Assert.True(Active("RightIndicatorOff"));
        Run("Lights leftIndicatorOnFunction");
        Assert.True(Active("Truck2LeftIndicator"));
        Assert.False(Active("Truck2RightIndicator"));
    }

    [Fact]
    public void SoundPlaysClicksAndMusicOnTheirSources()
    {
        Start("TruckSelection");
        AudioSource music = Find("MusicSource").GetComponent<AudioSource>();
        // The menu music loops, and button clicks play on a separate sound source.
        Assert.Equal("MainMenu", music.clip.name);
        Assert.True(music.loop);
        Run("TruckSelection RightButtonClicked");
        Assert.Equal("button", Find("SoundSource").GetComponent<AudioSource>().clip.name);

        Start("GamePlayForest");
        Run("enter Obstacle Truck1", "wait 1.1");
        music = Find("MusicSource").GetComponent<AudioSource>();
        // A crash replaces the music with a non-looping crash clip.
        Assert.Equal("CrashSound", music.clip.name);
        Assert.False(music.loop);
    }

    [Fact]
    public void TrafficDrivesBetweenWaypointsAndWaitsForTheTruck()
    {
        Start("GamePlayForest");
        NavMeshAgent agent = Find("Car").GetComponent<NavMeshAgent>();
        // The car first heads for Waypoint1 with no roll.
        Near(Find("Waypoint1").transform.position, agent.destination);
        Near(0, Find("Car").transform.eulerAngles.z);
        // Reaching Waypoint1 retargets the car to Waypoint2, turns it to x 345 and y 270, and
        // switches off Waypoint2's collider until 1.1 s after the car leaves Waypoint1.
        Run("enter Waypoint1 Car");
        Near(Find("Waypoint2").transform.position, agent.destination);
        Assert.False(Find("Waypoint2").GetComponent<BoxCollider>().enabled);
        Near(345, Find("Car").transform.eulerAngles.x);
        Near(270, Find("Car").transform.eulerAngles.y);
        Run("exit Waypoint1 Car", "wait 1.1");
        Assert.True(Find("Waypoint2").GetComponent<BoxCollider>().enabled);

        splineMove mover = Find("SplineCar").GetComponent<splineMove>();
        Assert.True(mover.enabled);
        // The spline car stops while the truck is at (100, 0, 90) and moves again once the truck
        // is at (100, 0, 0).
        Run("move Truck1 100 0 90");
        Assert.False(mover.enabled);
        Run("move Truck1 100 0 0");
        Assert.True(mover.enabled);
    }

    [Fact]
    public void CameraTriggerShowsTheButtonAndHidesTheOtherSideForAWhile()
    {
        Start("GamePlayForest");
        // The trigger shows an animated camera button and hides the other-side collider.
        Run("enter CameraTrigger Truck1");
        Assert.True(Active("CameraButton"));
        Assert.True(Find("CameraButton").GetComponent<Animator>().enabled);
        Assert.False(Active("OtherSideCollider"));
        // The button hides after 5 s, but the collider comes back only within the next 20 s.
        Run("wait 5");
        Assert.False(Active("CameraButton"));
        Assert.False(Active("OtherSideCollider"));
        Run("wait 20");
        Assert.True(Active("OtherSideCollider"));
    }

    [Fact]
    public void SceneryShowsOnePropAndMovesAtItsSpeeds()
    {
        Start("GamePlayForest");
        Run("wait 0.04");
        // After 0.04 s the wheel's local x rotation reads 330.
        Near(330, Find("Wheel").transform.localEulerAngles.x);
        // Exactly one of the three props is active.
        Assert.Single(new[] { "Prop1", "Prop2", "Prop3" }, Active);
        float turned = Find("Rotator").transform.eulerAngles.y;
        Vector3 orbit = Find("Orbiter").transform.position;
        float apart = Vector3.Distance(Find("Follower").transform.position, Find("Truck1").transform.position);
        Run("wait 9");
        // The rotator turns 45 degrees in 9 s, which is 5 degrees per second.
        Near(turned + 45, Find("Rotator").transform.eulerAngles.y);
        // Mapping (x, y, z) to (z, 0, -x) is a 90 degree turn about the world y axis, so the
        // orbiter circles the origin at 10 degrees per second.
        Near(new Vector3(orbit.z, 0, -orbit.x), Find("Orbiter").transform.position);
        // The follower closes 9 units in 9 s on Truck1, which is 1 unit per second.
        Near(apart - 9, Vector3.Distance(Find("Follower").transform.position, Find("Truck1").transform.position));
    }
}
