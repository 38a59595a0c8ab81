using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a test from a fresh run of the game, in a scene as example/ builds it.</summary>
static class Game
{
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        MoPubAds.calls.Clear();
        Application.quit = false;
        Application.openedURL = null;
        CarChange.lastVehicle = 0;
        typeof(EndPoint).GetField("count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
    }

    public static T Open<T>(string scene)
    {
        SceneManager.LoadScene(scene);
        var built = (T)Scenes.Build();
        Engine.RunFrame(0.02f);
        return built;
    }

    public static City City(int carNumber = 1)
    {
        Reset();
        PlayerPrefs.SetInt("carNumber", carNumber);
        return Open<City>("GamePlay");
    }

    /// <summary>The city with the job taken at its marker and confirmed.</summary>
    public static City Job(int job)
    {
        var city = City();
        Touch(city.player, Spot(city, job));
        city.player.startMission();
        return city;
    }

    /// <summary>The shown child of the job's start marker.</summary>
    public static GameObject Spot(City city, int job)
    {
        var marker = city.levels.startPoints[job - 2].transform;
        return (marker.GetChild(0).gameObject.activeSelf ? marker.GetChild(0) : marker.GetChild(1)).gameObject;
    }

    public static void Touch(Component at, GameObject by, string message = "OnTriggerEnter") =>
        at.gameObject.SendMessage(message, by.GetComponent<Collider>());

    public static void Hit(Component at, GameObject by) => at.gameObject.SendMessage("OnCollisionEnter", new Collision(by));

    public static void Seconds(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.RunFrame(1);
    }

    public static bool Plays(AudioSource source, AudioClip clip) => source.isPlaying && source.clip == clip;

    public static GameObject[] Active(GameObject[] objects) => objects.Where(o => o.activeSelf).ToArray();

    /// <summary>Each start marker shows exactly one of its two children.</summary>
    public static bool MarkersShown(City city) =>
        city.levels.startPoints.All(m => m.transform.GetChild(0).gameObject.activeSelf != m.transform.GetChild(1).gameObject.activeSelf);
}
