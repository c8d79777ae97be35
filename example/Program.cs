using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Unity host's part, as a console program: it loads the mission scene at the level given and
/// takes the steps given, printing the mission's state after each.
/// </summary>
public static class Program
{
    static readonly string[] Calls = { "LetGo", "Pause", "Resume", "Restart", "Nextlevel", "MainMenu", "failed_panel", "taskscompleted", "FamilyRescued" };

    public static int Main(string[] args)
    {
        if (args.Length == 0 || !int.TryParse(args[0], out var level))
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL STEP...");
            return 2;
        }
        Scenes.Register();
        PlayerPrefs.SetInt("currentLevel", level);
        SceneManager.LoadScene(1);
        Scenes.Play(Scenes.Frame);
        Console.WriteLine(State("start"));
        foreach (var step in args.Skip(1))
        {
            Console.WriteLine(Step(step) ? State(step) : step + ": unknown step, skipped");
        }
        return 0;
    }

    /// <summary>
    /// A number lets that many seconds pass. The name of a zone drives the player's car, or the
    /// stolen one once taken, into it; the name of one of GameManager's calls presses it. Either is
    /// followed by one frame. Anything else is not a step.
    /// </summary>
    public static bool Step(string step)
    {
        if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            Scenes.Play(seconds);
            return true;
        }
        var manager = UnityEngine.Object.FindObjectOfType<GameManager>();
        var zone = GameObject.Find(step);
        var car = GameObject.FindGameObjectWithTag("Player") ?? GameObject.FindGameObjectWithTag("Vgo");
        if (manager != null && Calls.Contains(step))
        {
            typeof(GameManager).GetMethod(step).Invoke(manager, null);
        }
        else if (zone != null && car != null)
        {
            zone.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        }
        else
        {
            return false;
        }
        Scenes.Play(Scenes.Frame);
        return true;
    }

    static string State(string step)
    {
        var saved = "saved currentLevel " + PlayerPrefs.GetInt("currentLevel") + ", LevelsCompleted " + PlayerPrefs.GetInt("LevelsCompleted");
        var manager = UnityEngine.Object.FindObjectOfType<GameManager>();
        if (manager == null)
        {
            return step + ": " + SceneManager.GetActiveScene().name + " | " + saved;
        }
        var panels = string.Join(" ", manager.panel.Where(panel => panel.activeSelf).Select(panel => panel.name));
        return string.Format(CultureInfo.InvariantCulture, "{0}: level {1} | clock {2:0.0} | tasks {3}/{4} | panels: {5} | {6}",
            step, manager.i, manager.time.value, GameManager.count, manager.numberofTasks, panels == "" ? "none" : panels, saved);
    }
}
