/*
 * Each test loads a fresh mission through Load at a chosen level. It then drives GameManager by
 * calling its public methods, setting its static fields, or using Program.Step, and advances time
 * with Play. Finally it reads panels, the clock, the follow camera, PlayerPrefs and the ads shown.
 * Clearing the scene removes objects and pending Invokes but not PlayerPrefs, so Load always
 * writes currentLevel itself.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

/// <summary>
/// GameManager's jobs, on the example's mission scene as the program builds and plays it.
/// </summary>
public class GameManagerTests : SceneTest
{
    static GameManager Load(int level)
    {
        Scenes.Register();
        PlayerPrefs.SetInt("currentLevel", level);
        SceneManager.LoadScene(1);
        // One frame runs every Start, including GameManager's level setup, before the test reads
        // anything.
        Play(Frame);
        return GameManager.Instance;
    }

    static RCC_Camera FollowCamera
    {
        get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>(); }
    }

    static GameObject Player
    {
        // Only the placed clone is found, because Player-tagged prefabs are never in the scene.
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    [Fact]
    public void TheStartCommandPlaysATaxiLevelToAWin()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // This produces nine lines: start, then one per step. The unknown step Fly is reported and
        // skipped.
        Program.Main(new[] { "1", "TaxiPickup", "3", "TaxiDrop", "7", "TaxiPickup2", "3", "TaxiDrop", "Fly" });
        var lines = output.ToString().Trim().Split('\n');
        Assert.Equal(9, lines.Length);
        // The clock reads 180 less about 3.1 s: the start frame, a frame after TaxiPickup, 3 s,
        // and a frame after TaxiDrop.
        Assert.StartsWith("TaxiDrop: level 1 | clock 176.9 | tasks 1/2 | panels: none", lines[3]);
        // The further 7 s, 3 s and two frames take the clock from 176.9 to 166.9, and the line
        // records the win's panel and saved prefs.
        Assert.Equal("TaxiDrop: level 1 | clock 166.9 | tasks -2/2 | panels: WinPanel | saved currentLevel 2, LevelsCompleted 3", lines[7]);
        Assert.Equal("Fly: unknown step, skipped", lines[8]);
    }

    [Fact]
    public void LevelSetupSetsTheClockTasksAndVehicle()
    {
        var manager = Load(1);
        Assert.Equal(180f, manager.time.value, 0);
        Assert.Equal(2, manager.numberofTasks);
        Assert.Equal("Taxi(Clone)", Player.name);
        Assert.Equal(manager.playerpos[1].transform.position, Player.transform.position);
        Assert.Same(Player.transform, FollowCamera.playerCar);
        Assert.Same(Player.transform, UnityEngine.Object.FindObjectOfType<MapCanvasController>().playerTransform);

        manager = Load(11);
        // Level 11 gets a 65 s clock, the truck, a wider camera, and the TruckDelivery point
        // (mission point 14).
        Assert.Equal(65f, manager.time.value, 0);
        Assert.Equal("Truck(Clone)", Player.name);
        Assert.Equal(18.5f, FollowCamera.distance);
        Assert.Equal(10f, FollowCamera.height);
        Assert.True(manager.mission_points[14].activeSelf);

        manager = Load(5);
        Assert.Equal("WeaponCar(Clone)", Player.name);
        Assert.Equal(manager.playerpos[5].transform.position, Player.transform.position);
    }

    [Fact]
    public void IntroLevelsWaitForLetGo()
    {
        var manager = Load(0);
        var clock = manager.time.value;
        Play(10f);
        // On an intro level the clock holds still until LetGo.
        Assert.Equal(clock, manager.time.value, 2);
        Assert.True(manager.panel[0].activeSelf);
        Assert.False(manager.mainControlsPanel.activeSelf);

        manager.LetGo();
        Play(10f);
        // Ten seconds after LetGo the clock reads 350, so it runs from about 360.
        Assert.Equal(350f, manager.time.value, 0);
        Assert.False(manager.panel[0].activeSelf);
        Assert.True(manager.mainControlsPanel.activeSelf);
    }

    [Fact]
    public void RunningOutOfTimeFailsAndARewardedVideoBuysTime()
    {
        var manager = Load(11);
        GameManager.CounterFailed = 3;
        // Just past 65 s the fail panel is still hidden. It appears 0.1 s later, with the Failed
        // pref and one interstitial.
        Play(65.05f);
        Assert.Equal(11f, manager.time.value, 0);
        Assert.False(manager.panel[2].activeSelf);
        Play(0.1f);
        Assert.True(manager.panel[2].activeSelf);
        Assert.False(manager.mainControlsPanel.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Failed"));
        Assert.Equal(new[] { "video" }, Advertisement.shown);

        manager.failed_panel();
        Assert.Equal(100f, manager.time.value);
        Assert.False(manager.panel[2].activeSelf);
        Assert.True(manager.mainControlsPanel.activeSelf);
    }

    [Fact]
    public void ReachingTheTaskTargetWinsTheLevel()
    {
        var manager = Load(1);
        PlayerPrefs.SetInt("LevelsCompleted", 1);
        manager.AddScore(10);
        // Setting count to 2 meets level 1's two tasks, and the win comes on the next frame.
        GameManager.count = 2;
        Play(Frame);
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsCompleted"));
        Assert.Equal(11, PlayerPrefs.GetInt("Score"));
        Assert.True(manager.panel[1].activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        // At a timeScale of 0.0001, 1 s of frames is 0.0001 s of game time, so the level is saved
        // only once.
        Play(1f);
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void TasksCompletedAndFamilyRescuedWinButNotOverTheFailPanel()
    {
        var manager = Load(3);
        manager.taskscompleted();
        Play(Frame);
        Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
        Assert.True(manager.panel[1].activeSelf);

        manager = Load(7);
        // With the fail panel up, FamilyRescued still saves the next level but shows no win panel
        // and leaves timeScale at 1.
        manager.panel[2].SetActive(true);
        manager.FamilyRescued();
        Play(Frame);
        Assert.Equal(8, PlayerPrefs.GetInt("currentLevel"));
        Assert.False(manager.panel[1].activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MissionYesWinsOnItsLevelsAndElseMarksTheCarModify()
    {
        Load(9);
        // These static flags are set straight on GameManager, so they stay set across Loads.
        GameManager.mission_yes = true;
        Play(Frame);
        Assert.Equal(9, PlayerPrefs.GetInt("currentLevel"));
        Assert.True(GameManager.car_modify);

        var manager = Load(8);
        Assert.False(manager.mission_points[13].activeSelf);
        GameManager.mission_yes = true;
        Play(Frame);
        Assert.Equal(9, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void LevelTwoMovesOnToItsSecondPoint()
    {
        var manager = Load(2);
        Assert.Equal(manager.p[1].transform.position, manager.mission_points[0].transform.position);
        GameManager.count = 1;
        Play(Frame);
        Assert.True(manager.mission_points[12].activeSelf);
        Assert.False(manager.mission_points[0].activeSelf);
        Assert.Equal(0, GameManager.count);
    }

    [Fact]
    public void TaxiFareTakesThePassengerToTheDropAndBringsTheNext()
    {
        var manager = Load(1);
        // The step fails because the drop zone is inactive and TaxiDrop is not one of
        // GameManager's calls.
        Assert.False(Program.Step("TaxiDrop"));
        Program.Step("TaxiPickup");
        Play(2.6f);
        Assert.Null(GameObject.FindGameObjectWithTag("male"));
        Assert.True(manager.objects[2].activeSelf);
        Assert.False(manager.objects[0].activeSelf || manager.p[0].activeSelf);

        Program.Step("TaxiDrop");
        Assert.False(manager.objects[2].activeSelf);
        Assert.Equal(manager.p[5].transform.position, GameObject.FindGameObjectWithTag("male").transform.position);
        Play(1.9f);
        // The car is held kinematic for about 2 s after the drop. The next passenger appears at
        // p[3] about 6 s after it.
        Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
        Play(0.2f);
        Assert.False(Player.GetComponent<Rigidbody>().isKinematic);
        Play(3.8f);
        Assert.Null(GameObject.FindGameObjectWithTag("male"));
        Play(0.2f);
        Assert.Equal(manager.p[3].transform.position, GameObject.FindGameObjectWithTag("male").transform.position);
    }

    [Fact]
    public void PizzaDropFreesTheBikeFourSecondsLater()
    {
        Load(3);
        Player.GetComponent<Rigidbody>().isKinematic = true;
        GameManager.pixa_dest = true;
        // The bike is still held at 3.9 s and free by 4.1 s.
        Play(3.9f);
        Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
        Play(0.2f);
        Assert.False(Player.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void TheStolenCarTakesOverOnLevelTen()
    {
        var manager = Load(10);
        Program.Step("StealCar");
        Play(3.1f);
        Assert.Null(Player);
        Assert.True(manager.steal_Vgo.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Same(manager.steal_Vgo.transform, FollowCamera.playerCar);
        Assert.Same(manager.steal_Vgo.transform, UnityEngine.Object.FindObjectOfType<MapCanvasController>().playerTransform);
        Assert.True(manager.mission_points[10].activeSelf);

        // With no Player-tagged object left, Program.Step drives the Vgo car into StealEnd.
        Program.Step("StealEnd");
        Assert.Equal(11, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void PauseSlowsTimeUntilResume()
    {
        var manager = Load(1);
        manager.Pause();
        Assert.True(manager.panel[3].activeSelf);
        Assert.False(manager.mainControlsPanel.activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(new[] { "video" }, Advertisement.shown);

        manager.Resume();
        Assert.False(manager.panel[3].activeSelf);
        Assert.True(manager.mainControlsPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartNextlevelAndMainMenuLoadTheirScenes()
    {
        var manager = Load(1);
        GameManager.count = 2;
        Play(Frame);
        // The win has already saved level 2, so Restart reloads that level with a new GameManager.
        manager.Restart();
        Play(Frame);
        Assert.NotSame(manager, GameManager.Instance);
        Assert.Equal(2, GameManager.Instance.i);

        manager = GameManager.Instance;
        manager.Nextlevel();
        Play(Frame);
        Assert.NotSame(manager, GameManager.Instance);
        Assert.Equal("Mission", SceneManager.GetActiveScene().name);

        GameManager.Instance.MainMenu();
        Play(Frame);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(UnityEngine.Object.FindObjectOfType<GameManager>());
        Assert.True(GameObject.Find("Bolide").activeSelf);
    }
}
