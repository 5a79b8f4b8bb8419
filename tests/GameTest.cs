using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with a persistent-data folder of its own, so saves and
/// the database copy of one test never reach another.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string persistentPath;

    protected GameTest()
    {
        persistentPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistentPath);
        FrameLoop.Reset();
    }

    public virtual void Dispose()
    {
        FrameLoop.Reset();
        if (Directory.Exists(persistentPath))
        {
            Directory.Delete(persistentPath, true);
        }
    }
}
