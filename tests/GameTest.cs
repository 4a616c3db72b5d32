using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the stand-in engine afresh, with its own empty save folder.
public abstract class GameTest
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "surf-test-" + Guid.NewGuid());
        Host.Reset();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
