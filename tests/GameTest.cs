using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the stand-in engine afresh, with its own empty save folder and a fixed seed.
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "surf-test-" + Guid.NewGuid());
        Host.Reset();
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static PlayerData Data => Find<PlayerData>("PlayerData");
    protected static Player Rider => Find<Player>("Player");
    protected static int Count(string name) => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => ((Transform)t).gameObject.name == name);
    protected static void Do(params string[] commands) { foreach (var c in commands) Program.Execute(c); }

    // Launches the game and waits out the splash.
    protected static void Launch() { Scenes.Start(); Host.Run(3.5f); }

    // Launches and starts a run.
    protected static void StartRun() { Launch(); Do("tap Player onStartBtnPressed"); }

    // Ends a run: caught by the wave, continue skipped.
    protected static void GameOver()
    {
        StartRun();
        Do("wait 2");
        Catch();
        Do("tap Player onSkipContinueBtn");
    }

    // Puts the wave on the rider, as a rider who turns too far meets it.
    protected static void Catch()
    {
        Find<BackWave>("BackWave").transform.position = Rider.transform.position;
        Host.Step();
    }
}
