/*
 * These tests drive the colour controls through event lines and check both the light and the UI.
 * The swatch, gels, gobos, tabs, pages and both halves of the cyc are covered. They also check
 * that the controls do nothing when no light or cyc is selected.
 */
using UnityEngine;
using Xunit;

// Jobs 10-14: colour swatch, gel book, gobos, the tabs and pages, and the cyc.
public class ColourTests : StageTest
{
    // The swatch's centre, 1130,150, is its pixel 128,128 (256 pixels across 200 points).
    static readonly Color centre = new Color(128 / 255f, 128 / 255f, 1f - 128 / 255f);

    [Fact]
    public void TheSwatchPixelUnderThePointerColoursTheLight()
    {
        Source4_Behaviour light = AddLight();
        // A press at the swatch centre sets the light's colour and the "(Custom)" name, and the UI
        // shows the same.
        Run("ColorSwatch OnPointerDown 1130,150");
        Assert.Equal((centre, "(Custom)"), (light.theLight.color, light.lightColorName));
        Assert.Equal((centre, "(Custom)"), (lights.gelImageMainSelectionArea.color, lights.colorNameTextUI.text));
        // The swatch spans 1030..1230 by 50..250, so 1020,40 falls outside it and leaves the
        // colour unchanged.
        Run("ColorSwatch OnPointerDown 1020,40");
        Assert.Equal(centre, light.theLight.color);
    }

    [Fact]
    public void AGelGivesItsColourAndName()
    {
        Source4_Behaviour light = AddLight();
        // Tab 2 opens the gel book. The gel button then sends its colour and name to the selected
        // light.
        Run("LightsManager SetColorGelGoboSelectionAreaPerButton 2", "Gel_L106 SendGelColorAndNameToLightManager");
        Assert.Equal((new Color(0.9f, 0.05f, 0.1f), "L106 Primary Red"), (light.theLight.color, light.lightColorName));
        Assert.Equal("L106 Primary Red", lights.colorNameTextUI.text);
    }

    [Fact]
    public void AGoboShowsOnTheLightAndAgainWhenItIsSelected()
    {
        Source4_Behaviour light = AddLight();
        Run("LightsManager SetGoboForSelectedLight 3");
        Assert.True(light.theGobo.activeSelf);
        Assert.Same(stage.miscUIManager.goboTextureWindow, light.theGobo.GetComponent<Renderer>().material.GetTexture("_BaseMap"));
        // Deselecting and then clicking the light again makes the UI reload its name, sprite and
        // in-use marker from the light's gobo.
        Run("LightsManager ClearCurrentLightSelectionAndKeepInScene", "click " + trussSL);
        Assert.Equal("(Window)", lights.goboSelectedNameText.text);
        Assert.Same(stage.miscUIManager.goboSpriteWindow, lights.goboSelectedImageUI.sprite);
        Assert.True(lights.goboTypeInUseUI.activeSelf);
        // Gobo 0 is open: it hides the gobo and its marker and sets the name to "(Open)" and the
        // id to 0.
        Run("LightsManager SetGoboForSelectedLight 0");
        Assert.False(light.theGobo.activeSelf || lights.goboTypeInUseUI.activeSelf);
        Assert.Equal(("(Open)", 0), (lights.goboSelectedNameText.text, light.goboID));
        // With nothing selected, a gobo choice changes nothing.
        Run("LightsManager ClearCurrentLightSelectionAndKeepInScene", "LightsManager SetGoboForSelectedLight 5");
        Assert.Equal(("(Open)", 0), (lights.goboSelectedNameText.text, light.goboID));
    }

    [Fact]
    public void TabsAndPagesCycleAndWrap()
    {
        MiscUI_Manager misc = stage.miscUIManager;
        Run("LightsManager SetColorGelGoboSelectionAreaPerButton 3");
        Assert.True(misc.goboCatalog.activeSelf && misc.goboButtonHighlight.activeSelf);
        Assert.False(misc.colorSwatch.activeSelf || misc.gelBook.activeSelf);
        Run("LightsManager CycleGoboCatalogUp");
        Assert.True(misc.goboCatalogPages[1].activeSelf && !misc.goboCatalogPages[0].activeSelf);
        Run("LightsManager CycleGoboCatalogDown");
        Assert.True(misc.goboCatalogPages[0].activeSelf && !misc.goboCatalogPages[1].activeSelf);
        // Stepping down from the first gel page shows the second one. Further steps wrap in both
        // directions.
        Run("LightsManager SetColorGelGoboSelectionAreaPerButton 2", "LightsManager CycleGelBookPagesDown");
        Assert.True(misc.gelBookPages[1].activeSelf && !misc.gelBookPages[0].activeSelf);
        Run("LightsManager CycleGelBookPagesDown");
        Assert.True(misc.gelBookPages[0].activeSelf);
        Run("LightsManager CycleGelBookPagesUp");
        Assert.True(misc.gelBookPages[1].activeSelf);
        // Tab 9 shows the colour swatch and hides the gel book and gobo catalog.
        Run("LightsManager SetColorGelGoboSelectionAreaPerButton 9");
        Assert.True(misc.colorSwatch.activeSelf && misc.colorButtonHighlight.activeSelf);
        Assert.False(misc.gelBook.activeSelf || misc.goboCatalog.activeSelf);
    }

    [Fact]
    public void TheCycTakesColourAndIntensityOfTheSelectedHalf()
    {
        // Selecting the top half shows its name and loads its intensity of 50 into the slider.
        Run("LightsManager SelectCyc true");
        Assert.Equal(("Cyc Top", 50f), (lights.selectedLightText.text, stage.sliderIntensitySelected.value));
        Assert.True(lights.cycImageUI.activeSelf);
        Run("IntensitySlider 20", "LightsManager SetColorGelGoboSelectionAreaPerButton 2", "Gel_L106 SendGelColorAndNameToLightManager");
        Assert.Equal((20f, "L106 Primary Red", 50f), (stage.cyc.intensityCycTop, stage.cyc.currentTopColorName, stage.cyc.intensityCycBottom));
        Assert.Equal("L106 Primary Red", lights.cycColorNameText.text);
        // The cyc colour is the gel colour scaled by intensity/100. At 20 that gives 0.9*0.2,
        // 0.05*0.2 and 0.1*0.2, which is 0.18, 0.01 and 0.02.
        Assert.Equal(Color.Lerp(Color.black, new Color(0.9f, 0.05f, 0.1f), 20f * 0.01f), stage.cyc.cycRenderer.material.GetColor("Color_B1B011E9"));
        // After switching to the bottom half, the intensity and colour go only to it, and the top
        // keeps 20.
        Run("LightsManager SelectCyc false", "IntensitySlider 80", "ColorSwatch OnPointerDown 1130,150");
        Assert.Equal((80f, centre, 20f), (stage.cyc.intensityCycBottom, stage.cyc.currentBottomColor, stage.cyc.intensityCycTop));
        Run("LightsManager RemoveCycFromSelection");
        Assert.False(lights.cycImageUI.activeSelf || lights.cycTopSelectionObj.activeSelf || lights.cycBottomSelectionObj.activeSelf);
        Assert.Equal("- - -", lights.selectedLightText.text);
    }

    [Fact]
    public void WithNothingSelectedTheControlsChangeNothing()
    {
        // With no selection, the cyc halves keep 50 and "(Custom)", and no exception reaches the
        // log.
        Run("IntensitySlider 30", "ColorSwatch OnPointerDown 1130,150", "Gel_R02 SendGelColorAndNameToLightManager");
        Assert.Equal((50f, 50f), (stage.cyc.intensityCycTop, stage.cyc.intensityCycBottom));
        Assert.Equal(("(Custom)", "(Custom)"), (stage.cyc.currentTopColorName, stage.cyc.currentBottomColorName));
        Assert.Equal("(N/C)", lights.colorNameTextUI.text);
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
