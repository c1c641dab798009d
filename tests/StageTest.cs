using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The scripts keep static singletons (LightsManager.theLightsManager, EventSystem.current): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the stage as the example does, with its data in a temporary folder, and sends it event lines.
public abstract class StageTest : IDisposable
{
    // Screen points of the first window (1280x800), as README.md lists them.
    protected const string trussSL = "960 492";
    protected const string trussSR = "320 492";
    protected const string overhead = "640 588";
    protected const string floor = "640 220";
    protected const string cyc = "400 420";

    protected Stage stage;
    protected LightsManager lights;
    /// <summary>
    /// A fresh folder per test, removed in Dispose, so saved images and data never carry over
    /// between tests.
    /// </summary>
    protected string dataPath = Path.Combine(Path.GetTempPath(), "stage-tests-" + Guid.NewGuid().ToString("N"));
    protected StringWriter log = new StringWriter();
    readonly TextWriter standardError = Console.Error;

    protected StageTest()
    {
        // Redirected before Start, so messages written while the stage is built and loaded also
        // land in log.
        Console.SetError(log);
        Start();
    }

    protected void Start(int desktopWidth = 1920)
    {
        // Desktop size and data path must be set before Build, which reads them at start.
        Screen.currentResolution = new Resolution { width = desktopWidth, height = 1080 };
        Application.persistentDataPath = dataPath;
        stage = Stage.Build();
        stage.Load();
        lights = stage.lightsManager;
    }

    protected void Run(params string[] events)
    {
        foreach (string line in events)
        {
            stage.Handle(line);
        }
    }

    protected Source4_Behaviour AddLight(string spot = trussSL)
    {
        Run("AddLightButton OnPointerClick", "mouse " + spot, "click " + spot);
        return lights.currentSelectedLightScript;
    }

    /// <summary>
    /// Null when nothing is selected.
    /// </summary>
    protected string Selected => EventSystem.current.currentSelectedGameObject?.name;

    public void Dispose()
    {
        Console.SetError(standardError);
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
