/*
 * Plays the game's scenes from scripted command lines and checks what follows: objects shown,
 * sounds playing, stored preferences, the time scale, positions and the log. Load and Level open a
 * scene, optionally with name-value pairs, and More carries on in the same session, returning the
 * log of its own commands. Commands take the forms "click Type.Method [target]", "enter" or "exit"
 * followed by a trigger object and a tag, "wait" followed by seconds, "load" followed by a scene,
 * and "key" followed by a key. Timings are asserted as windows, checking just before and just
 * after the expected moment.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// The GameManager component on the object named GameManager, read fresh on each use so a
    /// reloaded scene is picked up.
    /// </summary>
    static GameManager Game => Get<GameManager>("GameManager");
    /// <summary>
    /// Folds degrees into -180..180 so Euler angles compare by sign, for example 345 gives (345 +
    /// 540) % 360 - 180 = -15, and both 0 and 360 give 0.
    /// </summary>
    static float Angle(float degrees) => (degrees + 540) % 360 - 180;

    [Fact]
    public void TheReadmeExamplePlaysLevelOneAndSavesTheCoins()
    {
        // The script is read relative to the working directory, so the file must be copied beside
        // the test output.
        var log = Run(File.ReadAllLines("play-level1.txt"));
        Assert.Contains("Bus1(Clone)", log);
        Assert.DoesNotContain("[exception]", log);
        // 620 XP and two unlocked levels are what one full run of the level-one script leaves
        // stored.
        Assert.Equal(620, Pref("XP"));
        Assert.Equal(2, Pref("UnlockedLevels"));
    }

    [Fact]
    public void OkSpawnsTheSelectedBusAtTheStartAndFreesItAfterOneSecond()
    {
        // With "Selected Bus" 2, the Bus2 prefab is the one cloned at the start point (0, 1, 0)
        // once the objective dialogue is dismissed.
        Load("Level1", ("Selected Bus", 2));
        Assert.StartsWith("Level 1:", Text("ObjectiveText"));
        Assert.True(Shown("Level1") && Shown("Environment"));
        Assert.False(Shown("Level2"));
        More("click Objectives.OkObjectiveClicked");
        var car = Bus.GetComponent<RCC_CarControllerV3>();
        Assert.Equal("Bus2(Clone)", Bus.name);
        Assert.Equal(new Vector3(0, 1, 0), Bus.transform.position);
        Assert.True(car.canControl && car.engineRunning && Shown("Controls") && Shown("RCCCamera"));
        // The bus is held kinematic on spawn and released after one second, and the pause button
        // appears only after two seconds.
        Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
        More("wait 1");
        Assert.False(Bus.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Shown("PauseButton"));
        More("wait 1");
        Assert.True(Shown("PauseButton"));
    }

    [Fact]
    public void LevelTwoPlaysItsCutsceneBeforeTheBusSpawns()
    {
        // Level two shows a cutscene for about fourteen seconds, and only afterwards does the bus
        // exist.
        Level(2);
        Assert.True(Shown("Cutscene"));
        Assert.Null(Bus);
        More("wait 14.1");
        Assert.NotNull(Bus);
        Assert.True(Shown("FiredBus"));
        Assert.False(Shown("Cutscene"));
    }

    [Fact]
    public void TheCountdownFailsTheLevelOnceWithoutRevive()
    {
        Level(1);
        // The countdown starts from 117 seconds, shown as "1 : 57".
        Assert.Equal("1 : 57", Text("Time"));
        // 118 + 1 = 119 seconds, past zero, so the clock must stay at "0 : 00" and the fail banner
        // must fire just once rather than on every later frame.
        var log = More("wait 118") + More("wait 1");
        Assert.Equal("0 : 00", Text("Time"));
        Assert.Equal(1, Count(log, "showbigbanner custom call called"));
        Assert.True(Shown("LevelFail") && Playing("LevelFailMusic"));
        Assert.False(Shown("ReviveButton"));
    }

    [Fact]
    public void PickUpFillsWhileTheBusStaysThenBoardsTheTouristsAndDrivesOn()
    {
        Level(1);
        Assert.Contains("isPessengerTrue", More("enter PassengerStop Pessenger"));
        // After one second inside the zone the bar is about half full, so it fills in about two
        // seconds; precision 1 compares to one decimal place.
        More("enter PickUp TukTuk", "wait 1");
        Assert.Equal(0.5f, Fill("PickUpBar"), 1);
        More("exit PickUp TukTuk");
        Assert.False(Shown("PickUpBar"));
        // Leaving the zone resets the fill, since re-entering again shows about 0.5 after one
        // second.
        More("enter PickUp TukTuk", "wait 1");
        Assert.Equal(0.5f, Fill("PickUpBar"), 1);
        // 1 + 1.1 seconds completes the fill, which boards the tourists and holds the bus
        // kinematic until it drives on about 6.1 seconds later.
        More("wait 1.1");
        Assert.False(Get<BoxCollider>("PickUp").enabled || Shown("PickUpBar") || Shown("MainCamera") || Shown("PickUpMarker"));
        Assert.True(Get<Animator>("Tourist1").enabled && Shown("Part9") && Playing("StopSound"));
        Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
        var tourist = Host.Find("Tourist1").transform.position;
        More("wait 5.8");
        Assert.NotEqual(tourist, Host.Find("Tourist1").transform.position);
        Assert.False(Shown("Destination"));
        More("wait 0.3");
        Assert.True(Shown("Destination") && Shown("Part10") && Shown("MainCamera") && Shown("GoText"));
        Assert.False(Shown("PickUpDot") || Shown("Part9") || Bus.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void TheParkingZoneCompletesTheLevelThreeSecondsAfterItFillsAndStopsTheCountdown()
    {
        Level(1);
        // The zone is entered at 112 seconds, and 2.1 seconds later it is full and the animated
        // camera runs.
        More("wait 112", "enter Parking TukTuk", "wait 2.1");
        Assert.True(Shown("AnimatedCamera"));
        Assert.False(Shown("MainCamera") || Shown("LevelComplete"));
        More("wait 3");
        Assert.True(Shown("LevelComplete"));
        // By now 112 + 2.1 + 3 + 3 = 120.1 seconds have passed, beyond the 117-second countdown,
        // so no fail proves the countdown stopped.
        More("wait 3");
        Assert.False(Shown("LevelFail") || Playing("LevelFailMusic"));
    }

    [Fact]
    public void DropOffFillsInOneSecondAndCompletesFourSecondsLater()
    {
        Level(1);
        // The drop bar fills in about one second (still showing at 0.5, finished at 1.1), and then
        // the passenger appears.
        More("enter DropOff TukTuk", "wait 0.5");
        Assert.True(Shown("DropBar"));
        Assert.False(Shown("Passenger1"));
        More("wait 0.6");
        Assert.True(Shown("Passenger1") && Shown("Part9"));
        Assert.False(Shown("DropBar") || Get<BoxCollider>("DropOff").enabled);
        // About four seconds after the fill, the passenger has reached the hotel door and the
        // DropOff zone has been moved to (0, 0, 400); completion follows between 4.9 and 5.2
        // seconds after entry.
        More("wait 3.8");
        Assert.Equal(Host.Find("HotelDoor").transform.position, Host.Find("Passenger1").transform.position);
        Assert.Equal(new Vector3(0, 0, 400), Host.Find("DropOff").transform.position);
        Assert.False(Shown("LevelComplete"));
        More("wait 0.3");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void TheFinishLineCompletesTheLevelInSlowMotionAndSavesTheCoins()
    {
        Level(1);
        // The finish line reacts only to the Player tag, not to TukTuk.
        More("enter FinishLine TukTuk");
        Assert.False(Shown("Flames") || Time.timeScale < 1);
        More("enter FinishLine Player");
        // Slow motion runs at a time scale of 0.1 until the completion panel opens, between 3.4
        // and 3.6 seconds later.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(Shown("Flames") && Shown("FinishCamera") && Playing("SlowMotion"));
        More("wait 3.4");
        Assert.False(Shown("LevelComplete"));
        More("wait 0.2");
        Assert.True(Shown("LevelComplete") && Playing("LevelCompleteMusic"));
        More("wait 3");
        Assert.Equal(120, Pref("XP"));
        Assert.Equal(2, Pref("UnlockedLevels"));
        Assert.Equal("100", Text("CoinsText"));
        Assert.Equal(Color.yellow, Game.CoinsOnLevelComplete.color);
        Assert.True(Shown("NextButton") && Playing("CoinsCollect") && Time.timeScale < 0.001f);
    }

    [Fact]
    public void CompletingUnlocksOnlyFromTheFurthestLevelAndTheLastHasNoNext()
    {
        // Completing level 1 with five levels already unlocked leaves the count at 5, so unlocking
        // moves only from the furthest level reached.
        Level(1, ("UnlockedLevels", 5));
        More("enter FinishLine Player", "wait 6");
        Assert.Equal(5, Pref("UnlockedLevels"));
        // Level 15 is the last, so completing it stores 16 and hides the Next button.
        Level(15);
        More("enter FinishLine Player", "wait 6");
        Assert.Equal(16, Pref("UnlockedLevels"));
        Assert.False(Shown("NextButton"));
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void ReviveAfterTheVideoPutsTheBusAtTheCheckpointAndTheCountdownRunsOn()
    {
        Level(1);
        // The checkpoint hides its renderer and collider once passed, so it cannot be triggered
        // twice.
        More("enter CheckPoint Player");
        Assert.False(Get<MeshRenderer>("CheckPoint").enabled || Get<BoxCollider>("CheckPoint").enabled);
        More("enter Water Player");
        Assert.True(Shown("LevelFail") && Shown("ReviveButton") && Time.timeScale < 0.001f);
        var time = Text("Time");
        // While the fail panel freezes time, the clock text must not change.
        More("wait 2");
        Assert.Equal(time, Text("Time"));
        Assert.Contains("[ads] rewarded video", More("click GameManager.showrewardedvid"));
        // Reviving after the video restores the bus at the checkpoint (0, 0, 200) and sets the
        // time scale back to 1.
        Assert.Equal(new Vector3(0, 0, 200), Bus.transform.position);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("LevelFail") || Game.Revive_button.activeSelf);
        More("wait 2");
        Assert.NotEqual(time, Text("Time"));
    }

    [Fact]
    public void ReviveWithoutACheckpointReturnsToTheStartAndOnlyOnce()
    {
        Level(3);
        // The bus is moved and tilted first so that the revive is seen to reset both position and
        // rotation.
        Bus.transform.position = new Vector3(5, 5, 5);
        Bus.transform.rotation = Quaternion.Euler(30, 0, 80);
        More("enter Water Player", "click GameManager.showrewardedvid");
        // Without a checkpoint the bus returns to the start (2000, 0, 0), facing a yaw of 90 with
        // its roll cleared.
        Assert.Equal(new Vector3(2000, 0, 0), Bus.transform.position);
        Assert.Equal(90, Bus.transform.eulerAngles.y, 1);
        Assert.Equal(0, Angle(Bus.transform.eulerAngles.z), 1);
        // A second fall shows the fail panel without the revive button, so a revive is offered
        // only once per attempt.
        More("exit Water Player", "enter Water Player");
        Assert.True(Shown("LevelFail"));
        Assert.False(Shown("ReviveButton"));
        More("click GameManager.testing");
        Assert.False(Shown("LevelFail"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesPlayAndItsSoundsAndResumeRestoresThem()
    {
        Level(1);
        More("click PauseScript.PauseClicked");
        Assert.True(Shown("PauseDialogue") && Time.timeScale < 0.001f);
        Assert.False(Shown("All Audio Sources") || Playing("GameplayMusic"));
        // The extra 1.1 seconds allow for a resume that completes over time rather than at once.
        More("click PauseScript.ResumeClicked", "wait 1.1");
        Assert.False(Shown("PauseDialogue"));
        Assert.True(Shown("All Audio Sources") && Playing("GameplayMusic"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelEndButtonsRestartGoToTheNextLevelOrTheMenu()
    {
        Level(1);
        // Restart clears the frozen time scale and reopens the objective dialogue.
        More("enter Water Player", "click GameManager.RestartLevel");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("ObjectiveDialogue"));
        More("click GameManager.NextLevelClicked");
        // Next stores the following level and goes through bus selection instead of opening it
        // directly.
        Assert.Equal(2, Pref("Level"));
        Assert.Equal("TaxiSelection", Application.loadedLevelName);
        More("load GamePlay", "click GameManager.BackToMainMenu");
        Assert.Equal("TukTukMenu", Application.loadedLevelName);
    }

    [Fact]
    public void HornAndControlButtonsPlayAndTurn()
    {
        Level(1);
        // The button tweens take effect over about one second, so the angles are checked after a
        // wait.
        More("click GameManager.HornButtonOn", "click carcontrolbuttonsanim.racedown RaceButton", "wait 1");
        Assert.True(Playing("Horn"));
        Assert.Equal(45, Host.Find("RaceButton").transform.eulerAngles.x, 1);
        More("click carcontrolbuttonsanim.raceup RaceButton", "click carcontrolbuttonsanim.handbrakedown HandBrake", "wait 1");
        Assert.Equal(0, Angle(Host.Find("RaceButton").transform.eulerAngles.x), 1);
        Assert.Equal(-15, Angle(Host.Find("HandBrake").transform.eulerAngles.z), 1);
        Assert.True(Playing("HandBrakeSound"));
        // The all-buttons tween starts from a rotation past 80 degrees and returns to 0 within one
        // second.
        More("click carcontrolbuttonsanim.allbutton AllButtons");
        Assert.True(Angle(Host.Find("AllButtons").transform.eulerAngles.z) > 80);
        More("wait 1");
        Assert.Equal(0, Angle(Host.Find("AllButtons").transform.eulerAngles.z), 1);
    }

    [Fact]
    public void TrafficPausesWhileTheBusIsInFrontAndGroupsSwitchOnEntry()
    {
        Level(1);
        var car = Host.Find("TrafficCar1").transform;
        // While the bus is inside a traffic car's trigger the car holds its position, and the
        // animation on child 0/4 stops.
        More("enter TrafficCar1 TukTuk");
        var at = car.position;
        More("wait 1");
        Assert.Equal(at, car.position);
        Assert.False(car.GetChild(0).GetChild(4).GetComponent<Animation>().isPlaying);
        More("exit TrafficCar1 TukTuk", "wait 1");
        Assert.NotEqual(at, car.position);
        Assert.True(car.GetChild(0).GetChild(4).GetComponent<Animation>().isPlaying);
        More("enter TrafficCar2 TukTuk");
        Assert.False(Host.Find("TrafficCar2").transform.GetChild(0).GetChild(0).GetComponent<Animation>().isPlaying);
        // TrafficSwitch hides group Traffic1, and the car entered next reports its spline movement
        // as paused.
        More("enter TrafficSwitch TukTuk", "enter TrafficCar3 TukTuk", "wait 1");
        Assert.False(Shown("Traffic1"));
        Assert.Contains("paused", Get<SWS.splineMove>("TrafficCar3").Describe());
        // Entering TrafficZone shows group Traffic3 in place of Traffic2.
        More("enter TrafficZone TukTuk");
        Assert.True(Shown("Traffic3"));
        Assert.False(Shown("Traffic2"));
    }

    [Fact]
    public void FuelGaugeRunsDownToTheReserveAndStoresTheBestTime()
    {
        Load("Level1", ("Jeep", 3));
        // The Jeep starts with 70 of 120 fuel units.
        Assert.Equal(70 / 120f, Fill("FuelBar"), 3);
        More("click stopWatch.StartStopWatch", "wait 59");
        Assert.False(Shown("ReserveLight"));
        More("wait 2");
        Assert.True(Shown("ReserveLight") && Playing("ReserveSound"));
        // Fuel drains about one unit per second, so 61 seconds leave 70 - 61 = 9 units; the
        // reserve light comes on somewhere between 11 and 9 units.
        Assert.InRange(Fill("FuelBar"), 8.9f / 120, 9.1f / 120);
        More("click stopWatch.GetTotalTimeForEachLevel");
        // The best time is stored whole in seconds under the level's number.
        Assert.Equal(61, Pref("BestTime1"));
        Assert.Contains("Time Over", More("click stopWatch.AddExtraTime"));
    }
}
