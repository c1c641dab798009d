// The start: loads the stage, then takes the user's events from standard input, one a line, and after each
// prints what the screen shows. README.md lists the events.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using VLB;

public static class Program
{
    /// <summary>
    /// The stage is described once after Load and before any input, so the first block shows the
    /// start state; each later block follows the echo of the line that caused it.
    /// </summary>
    public static void Main()
    {
        Stage stage = Stage.Build();
        stage.Load();
        Console.WriteLine(Describe(stage));
        string line;
        // ReadLine gives null only at end of input. A blank line still goes to Handle, which
        // returns at once without running a frame, so its block repeats the previous description.
        while ((line = Console.ReadLine()) != null)
        {
            stage.Handle(line);
            Console.WriteLine("> " + line);
            Console.WriteLine(Describe(stage));
        }
    }

    /// <summary>
    /// Takes the first choice whose own active flag is set, else "none", which is also the result
    /// for an empty array. It checks activeSelf, not activeInHierarchy, so with GelBook inactive
    /// and GelPage1 active the line still reads "gel page GelPage1".
    /// </summary>
    static string Shown(GameObject[] choices) => choices.FirstOrDefault(choice => choice.activeSelf)?.name ?? "none";

    public static string Describe(Stage stage)
    {
        LightsManager manager = stage.lightsManager;
        MiscUI_Manager misc = stage.miscUIManager;
        Cyc_Behaviour cyc = stage.cyc;
        var screen = new StringBuilder();
        screen.AppendLine($"window {Screen.width}x{Screen.height}; selected control: {EventSystem.current.currentSelectedGameObject?.name ?? "none"}");
        // With the in-use gobo panel inactive, the gobo shows as open; with it active but no
        // sprite on the image, nothing follows the quoted name.
        screen.AppendLine($"selection \"{manager.selectedLightText.text}\"; colour \"{manager.colorNameTextUI.text}\" {manager.gelImageMainSelectionArea.color}; "
            + $"gobo \"{manager.goboSelectedNameText.text}\" {(manager.goboTypeInUseUI.activeSelf ? manager.goboSelectedImageUI.sprite?.name : "open")}; "
            + $"cyc panel {(manager.cycImageUI.activeSelf ? $"\"{manager.cycColorNameText.text}\"" : "hidden")}");
        screen.AppendLine($"sliders: intensity {stage.sliderIntensitySelected.value:0.##}/{stage.sliderIntensitySelected.maxValue:0.##}, "
            + $"ambient {stage.sliderIntensityAmbient.value:0.##}/{stage.sliderIntensityAmbient.maxValue:0.##} (light {manager.ambientLight.intensity:0.##}), "
            + $"beam edge {stage.sliderBeamEdge.value:0.##}/{stage.sliderBeamEdge.maxValue:0.##}; beam highlight "
            + Shown(new[] { manager.highlightBeamSize10deg, manager.highlightBeamSize19deg, manager.highlightBeamSize26deg, manager.highlightBeamSize36deg, manager.highlightBeamSize50deg }));
        screen.AppendLine($"tab {Shown(new[] { misc.colorSwatch, misc.gelBook, misc.goboCatalog })}; gel page {Shown(misc.gelBookPages.ToArray())}; "
            + $"gobo page {Shown(misc.goboCatalogPages.ToArray())}; scenic element {Shown(stage.scenicElementsManager.mainModels.ToArray())} "
            + $"(model camera at {stage.scenicElementsManager.modelCam.transform.position}); menu {(stage.objects["CanvasBlockerForMenu"].activeSelf ? "open" : "closed")}; "
            + $"haze {(manager.isHazeActive ? "on" : "off")}");
        screen.AppendLine($"cyc top \"{cyc.currentTopColorName}\" {cyc.currentTopColor} at {cyc.intensityCycTop:0.##}{(manager.cycTopSelectionObj.activeSelf ? " (selected)" : "")}; "
            + $"bottom \"{cyc.currentBottomColorName}\" {cyc.currentBottomColor} at {cyc.intensityCycBottom:0.##}{(manager.cycBottomSelectionObj.activeSelf ? " (selected)" : "")}");
        // Numbers come from the pool index plus one, inactive entries included, so they can skip:
        // with entry 1 inactive, lights 1 and 3 are listed.
        for (int i = 0; i < manager.lightFixturesPool.Count; i++)
        {
            GameObject fixture = manager.lightFixturesPool[i];
            if (fixture.activeInHierarchy)
            {
                Source4_Behaviour light = fixture.GetComponent<Source4_Behaviour>();
                // The texture is read from the gobo part's material under _BaseMap only while that
                // part is itself active; otherwise the gobo prints as none.
                Texture gobo = light.theGobo.activeSelf ? light.theGobo.GetComponent<Renderer>().sharedMaterial.GetTexture("_BaseMap") : null;
                // The selection mark comes from a reference match against the manager's
                // currentSelectedLight.
                screen.AppendLine($"light {i + 1}{(fixture == manager.currentSelectedLight ? " (selected)" : "")} at {fixture.transform.position}, "
                    + $"position id {light.placementPosID}{(light.isFloorUnit ? ", floor base" : "")}, aimed {light.lampAndBodyObj.eulerAngles}: "
                    + $"intensity {light.theLight.intensity:0.##}, colour \"{light.lightColorName}\" {light.theLight.color}, "
                    + $"beam {light.theLight.spotAngle:0.##} edge {light.theLight.innerSpotAngle:0.##}, gobo {gobo?.name ?? "none"}, "
                    + $"haze {(light.theLight.GetComponent<VolumetricLightBeam>().enabled ? "on" : "off")}");
            }
        }
        return screen.ToString();
    }
}
