using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with a persistent-data folder of its own, so saves and
/// the database copy of one test never reach another. An error or exception the game logs while a
/// test runs fails the test, unless the test says it expects one (ExpectErrors).
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string persistentPath;
    readonly List<string> errors = new List<string>();
    bool errorsExpected;

    protected GameTest()
    {
        persistentPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistentPath);
        FrameLoop.Reset();
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string text, string stack, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            errors.Add(type + ": " + text + "\n" + stack);
        }
    }

    /// <summary>Fails when the game has logged an error or exception so far.</summary>
    protected void NoErrors()
    {
        Assert.True(errors.Count == 0, string.Join("\n", errors));
    }

    /// <summary>
    /// For a test that expects the game to log an error (a comment where it is called says why):
    /// its errors do not fail it.
    /// </summary>
    protected void ExpectErrors()
    {
        errorsExpected = true;
    }

    public virtual void Dispose()
    {
        FrameLoop.Reset();
        Application.logMessageReceived -= OnLog;
        if (Directory.Exists(persistentPath))
        {
            Directory.Delete(persistentPath, true);
        }
        if (!errorsExpected)
        {
            NoErrors();
        }
    }
}
