using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : StageTest
{
    [Fact]
    public void StartingTheStageFillsThePoolAndShowsTheDefaults()
    {
        Assert.Equal((1280, 800), (Screen.width, Screen.height));
        Assert.Equal(8, lights.lightFixturesPool.Count);
        foreach (Source4_Behaviour light in lights.lightFixturesPool.Select(fixture => fixture.GetComponent<Source4_Behaviour>()))
        {
            Assert.False(light.gameObject.activeSelf);
            Assert.Equal((100f, 36f, "(N/C)", 0), (light.theLight.intensity, light.theLight.spotAngle, light.lightColorName, light.goboID));
            Assert.Equal(Color.white, light.theLight.color);
            Assert.False(light.theGobo.activeSelf);
        }
        Assert.Equal(("- - -", "(N/C)", "(Open)"), (lights.selectedLightText.text, lights.colorNameTextUI.text, lights.goboSelectedNameText.text));
        Assert.True(stage.miscUIManager.colorSwatch.activeSelf);
        Assert.False(stage.miscUIManager.gelBook.activeSelf || stage.miscUIManager.goboCatalog.activeSelf);
        Assert.Equal(0, stage.scenicElementsManager.currentSelectedModel);
        Assert.True(Directory.Exists(Path.Combine(dataPath, "TempImages")));
    }
}
