using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static, so each test starts on an empty scene, with no saved prefs, shown
/// ads or game flags left from another test.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.scenes = new (string, Action)[] { ("Test", () => { }) };
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
        Advertisement.shown.Clear();
        Time.timeScale = 1f;
        foreach (var type in new[] { typeof(GameManager), typeof(HumanMove) })
        {
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
    }

    protected static GameObject Car(string tag)
    {
        return Scenes.Car(new GameObject(tag), tag);
    }

    protected static void Enter(Component zone, GameObject car)
    {
        zone.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    }

    protected static T Make<T>(string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();
    }
}
