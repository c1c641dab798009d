/*
 * These tests start the stage through StageTest and check the start: window size, fixture pool, UI
 * defaults and the image folder. They then step the scenic models, take a screenshot and decode
 * it, and resize the window. They also run the menu and check its blockers, its sizes and the link
 * call it logs.
 */
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

// Jobs 1 and 17-20: the start, scenic elements, screenshots, the window and the menu.
public class StartTests : StageTest
{
    [Fact]
    public void StartingTheStageFillsThePoolAndShowsTheDefaults()
    {
        // The default 1920-wide desktop gives the 1280x800 window.
        Assert.Equal((1280, 800), (Screen.width, Screen.height));
        Assert.Equal(8, lights.lightFixturesPool.Count);
        foreach (Source4_Behaviour light in lights.lightFixturesPool.Select(fixture => fixture.GetComponent<Source4_Behaviour>()))
        {
            Assert.False(light.gameObject.activeSelf);
            // Every pooled fixture starts off with intensity 100, a 36 spot angle, "(N/C)", gobo 0
            // and a white light.
            Assert.Equal((100f, 36f, "(N/C)", 0), (light.theLight.intensity, light.theLight.spotAngle, light.lightColorName, light.goboID));
            Assert.Equal(Color.white, light.theLight.color);
            Assert.False(light.theGobo.activeSelf);
        }
        Assert.Equal(("- - -", "(N/C)", "(Open)"), (lights.selectedLightText.text, lights.colorNameTextUI.text, lights.goboSelectedNameText.text));
        Assert.True(stage.miscUIManager.colorSwatch.activeSelf);
        Assert.False(stage.miscUIManager.gelBook.activeSelf || stage.miscUIManager.goboCatalog.activeSelf);
        Assert.Equal(0, stage.scenicElementsManager.currentSelectedModel);
        // The TempImages folder is made at start, before any screenshot.
        Assert.True(Directory.Exists(Path.Combine(dataPath, "TempImages")));
    }

    [Fact]
    public void ADesktopNotWiderThan1900GetsTheSmallWindow()
    {
        // A 1600-wide desktop restarts the stage with the 960x600 window.
        Start(1600);
        Assert.Equal((960, 600), (Screen.width, Screen.height));
    }

    [Fact]
    public void ScenicElementsStepOneAtATimeAndWrapBothWays()
    {
        ScenicElementsManager scenic = stage.scenicElementsManager;
        // Two steps forward from model 0 reach index 2, "Cube".
        Run("ScenicElements SwitchModelForward", "ScenicElements SwitchModelForward");
        Assert.Equal(new[] { "Cube" }, scenic.mainModels.Where(model => model.activeSelf).Select(model => model.name));
        Assert.Equal(4.5f, scenic.modelCam.transform.position.z, 3);
        // Three steps back from index 2 pass 0 and wrap to the last model, "Stool". One step
        // forward then wraps to 0.
        Run("ScenicElements SwitchModelBackward", "ScenicElements SwitchModelBackward", "ScenicElements SwitchModelBackward");
        Assert.Equal(new[] { "Stool" }, scenic.mainModels.Where(model => model.activeSelf).Select(model => model.name));
        Assert.Equal(1.15f, scenic.modelCam.transform.position.z, 3);
        Run("ScenicElements SwitchModelForward");
        Assert.Equal(0, scenic.currentSelectedModel);
    }

    [Fact]
    public void AScreenshotIsAPngOfTheCamerasSizeInTempImages()
    {
        Run("ScreenShotButton OnPointerDown");
        string file = Directory.GetFiles(Path.Combine(dataPath, "TempImages")).Single();
        // StbImageSharp decodes the PNG, and its size must match the camera's pixel size.
        ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlue);
        Assert.Equal((stage.mainCamera.pixelWidth, stage.mainCamera.pixelHeight), (image.Width, image.Height));
        // Opening the folder is only run here; nothing is asserted about it.
        Run("ScreenShot OpenSaveDirectory");
    }

    [Fact]
    public void TheWindowKeeps16To10WhenItsWidthChanges()
    {
        // A new width sets the height to width*10/16, so 1000 gives 625.
        Run("resize 1000 700");
        Assert.Equal((1000, 625), (Screen.width, Screen.height));
        // With the width unchanged, the 700 height is kept.
        Run("resize 1000 700");
        Assert.Equal((1000, 700), (Screen.width, Screen.height));
        // Each step changes the width by 8, with the height at 16:10: 1008x630, then 1000x625,
        // then 992x620.
        Run("Window SetWindowResToLarger");
        Assert.Equal((1008, 630), (Screen.width, Screen.height));
        Run("Window SetWindowResToSmaller", "Window SetWindowResToSmaller");
        Assert.Equal((992, 620), (Screen.width, Screen.height));
    }

    [Fact]
    public void TheMenuBlocksTheViewAndSetsTheWindowSize()
    {
        Run("Menu ActivateMenu");
        Assert.True(stage.objects["CanvasBlockerForMenu"].activeSelf && stage.objects["CameraBlockerMain"].activeSelf);
        Run("Menu SetScreenResLarge");
        Assert.Equal((1600, 1000), (Screen.width, Screen.height));
        // The website item only logs an OpenURL call, which is asserted below.
        Run("Menu SetScreenResSmall", "Menu AccessWebsite", "Menu CloseMenu");
        Assert.Equal((960, 600), (Screen.width, Screen.height));
        Assert.Contains("OpenURL https://www.studio-site.example/", log.ToString());
        Assert.False(stage.objects["CanvasBlockerForMenu"].activeSelf || stage.objects["CameraBlockerMain"].activeSelf);
    }
}
