/*
 * These tests cover lights from adding to setting their values. Lights are added through the add
 * button, placed and aimed with screen points, then selected by clicks and arrows. Changes from
 * sliders and quick buttons are read back on the Light, its gel, gobo and haze beam. They also
 * check the pool limit and what deselecting and removing leave behind.
 */
using System.Linq;
using UnityEngine;
using VLB;
using Xunit;

// Jobs 2-9, 15 and 16: adding, placing, selecting, aiming and setting the lights.
public class LightTests : StageTest
{
    /// <summary>
    /// Gives screen point x,200 in the event lines' "x y" form, which lets each light get its own
    /// floor spot.
    /// </summary>
    static string FloorAt(int x) => x + " 200";

    /// <summary>
    /// The number counts from 1. In these tests the nth pool fixture is the nth light added.
    /// </summary>
    Source4_Behaviour Light(int number) => lights.lightFixturesPool[number - 1].GetComponent<Source4_Behaviour>();

    [Fact]
    public void AddingALightPlacesItOnTheTrussThatWasClicked()
    {
        // The cyc is not a placement tag, so the light stays hidden while its body shows the
        // highlighted material.
        Run("AddLightButton OnPointerClick", "mouse " + cyc);
        Source4_Behaviour light = lights.currentSelectedLightScript;
        Assert.True(stage.inputManager.isTimeToAddLight);
        Assert.False(light.gameObject.activeSelf);
        Assert.Same(light.highLightedMaterial, light.source4BodyTransform.GetComponent<Renderer>().sharedMaterial);
        // Moving over the stage-left truss shows the light. Leaving the add button keeps it
        // selected during placement.
        Run("mouse " + trussSL, "AddLightButton OnPointerExit");
        Assert.True(light.gameObject.activeSelf);
        Assert.Equal("AddLightButton", Selected);
        // The click commits the light: placement mode ends, the UI selection is cleared and the
        // truss's position ID is stored.
        Run("click " + trussSL);
        Assert.False(stage.inputManager.isTimeToAddLight);
        Assert.Null(Selected);
        Assert.Equal(TagsAndNames.trussSLposID, light.placementPosID);
        Assert.Equal(6.2f, light.transform.position.x, 3);
        Assert.False(light.isFloorUnit || light.floorBase.activeSelf);
        // After the commit, moving the pointer no longer moves the light.
        Run("mouse " + floor);
        Assert.Equal(6.2f, light.transform.position.x, 3);
    }

    [Fact]
    public void EachSpotGivesItsPositionIdAndOnlyTheFloorABase()
    {
        Assert.Equal(TagsAndNames.trussSRposID, AddLight(trussSR).placementPosID);
        Assert.Equal(TagsAndNames.overheadposID, AddLight(overhead).placementPosID);
        Source4_Behaviour onFloor = AddLight(floor);
        Assert.Equal(TagsAndNames.floorPosID, onFloor.placementPosID);
        Assert.True(onFloor.isFloorUnit && onFloor.floorBase.activeSelf);
        Assert.False(Light(1).floorBase.activeSelf || Light(2).floorBase.activeSelf);
    }

    [Fact]
    public void AFullPoolGrowsOnlyWhenWillGrowIsSet()
    {
        // x runs 200, 300, ... 900, which gives eight lights that fill the eight-fixture pool.
        for (int x = 200; x <= 900; x += 100)
        {
            AddLight(FloorAt(x));
        }
        // A ninth add with a full pool neither grows the pool nor turns on placement, and it
        // throws nothing.
        Run("AddLightButton OnPointerClick");
        Assert.Equal(8, lights.lightFixturesPool.Count);
        Assert.False(stage.inputManager.isTimeToAddLight);
        Assert.Null(lights.currentSelectedLight);
        Assert.DoesNotContain("Exception", log.ToString());
        // With no placement on, leaving the button drops its selection.
        Run("AddLightButton OnPointerExit");
        Assert.Null(Selected);
        // With willGrow set, the pool grows to nine fixtures and all nine are active.
        lights.willGrow = true;
        Source4_Behaviour ninth = AddLight(FloorAt(1000));
        Assert.Equal(9, lights.lightFixturesPool.Count);
        Assert.True(ninth.gameObject.activeSelf);
        Assert.Equal(9, lights.lightFixturesPool.Count(fixture => fixture.activeSelf));
    }

    [Fact]
    public void ClickingALightSelectsItAndTheUIShowsItsValues()
    {
        AddLight(trussSL);
        Run("LightsManager SetSelectedLightBeamSizeValue 19", "IntensitySlider 40", "LightsManager SetGoboForSelectedLight 2");
        // Adding a second light moves the selection to it, so the click below must reselect the
        // first.
        AddLight(trussSR);
        Run("click " + trussSL);
        Assert.Same(Light(1).gameObject, lights.currentSelectedLight);
        Assert.True(Light(1).isSelected);
        Assert.Equal(("Light 19<sup>o</sup>", "(Struts)"), (lights.selectedLightText.text, lights.goboSelectedNameText.text));
        // The beam-edge slider's maximum follows the beam size, here 19.
        Assert.Equal((40f, 19f, 19f), (stage.sliderIntensitySelected.value, stage.sliderBeamEdge.value, stage.sliderBeamEdge.maxValue));
    }

    [Fact]
    public void ArrowsStepRoundTheActiveLights()
    {
        // With no active lights, the arrows select nothing.
        Run("LightsManager SelectLightsWithArrowForward", "LightsManager SelectLightsWithArrowBackwards");
        Assert.Null(lights.currentSelectedLight);
        AddLight(FloorAt(300));
        // With one light, stepping backwards from it lands on the same light.
        Run("LightsManager ClearCurrentLightSelectionAndKeepInScene", "click " + FloorAt(300), "LightsManager SelectLightsWithArrowBackwards");
        Assert.Same(Light(1).gameObject, lights.currentSelectedLight);
        Assert.True(Light(1).isSelected);
        AddLight(FloorAt(500));
        AddLight(FloorAt(700));
        // From light 2, forward gives 3 and then wraps to 1. Backwards wraps from 1 to 3 and then
        // gives 2.
        Run("click " + FloorAt(500), "LightsManager SelectLightsWithArrowForward");
        Assert.Same(Light(3).gameObject, lights.currentSelectedLight);
        Run("LightsManager SelectLightsWithArrowForward");
        Assert.Same(Light(1).gameObject, lights.currentSelectedLight);
        Run("LightsManager SelectLightsWithArrowBackwards");
        Assert.Same(Light(3).gameObject, lights.currentSelectedLight);
        Run("LightsManager SelectLightsWithArrowBackwards");
        Assert.Same(Light(2).gameObject, lights.currentSelectedLight);
        Assert.False(Light(1).isSelected || Light(3).isSelected);
    }

    [Fact]
    public void AimingTurnsBodyAndArmAndResetRestoresTheRotation()
    {
        Source4_Behaviour light = AddLight(trussSL);
        // A click on the floor is not a fixture, so the held button aims the selected light at the
        // hit point.
        Run("click " + floor);
        Physics.Raycast(stage.mainCamera.ScreenPointToRay(new Vector3(640f, 220f, 0f)), out RaycastHit target);
        Vector3 expected = (target.point - light.lampAndBodyObj.position).normalized;
        Assert.True((light.lampAndBodyObj.rotation * Vector3.forward - expected).magnitude < 1e-4f);
        // The trunnion arm follows the body's yaw and keeps a roll of 0 on the truss.
        Assert.Equal(light.lampAndBodyObj.eulerAngles.y, light.trunionArm.eulerAngles.y, 3);
        Assert.Equal(0f, light.trunionArm.eulerAngles.z, 3);
        Run("LightsManager ResetRotationForSelectedLight");
        // The expected value goes through Quaternion.Euler, so both sides are compared as
        // normalised angles.
        Assert.Equal(Quaternion.Euler(light.rotLampAndBodyDefault).eulerAngles, light.lampAndBodyObj.localEulerAngles);
        Source4_Behaviour onFloor = AddLight(floor);
        Run("click " + cyc);
        // A floor unit aimed at the cyc gets an arm roll of 180.
        Assert.Equal(180f, onFloor.trunionArm.eulerAngles.z, 3);
    }

    [Fact]
    public void DeselectKeepsTheLightAndRemoveResetsIt()
    {
        Source4_Behaviour light = AddLight();
        // Deselecting keeps the light lit at its set intensity.
        Run("IntensitySlider 40", "LightsManager ClearCurrentLightSelectionAndKeepInScene");
        Assert.True(light.gameObject.activeSelf);
        Assert.Equal((40f, "- - -"), (light.theLight.intensity, lights.selectedLightText.text));
        Assert.Null(lights.currentSelectedLight);
        // Removing the light hides it and resets its intensity to 100 and its z position to 30.
        Run("click " + trussSL, "LightsManager ClearCurrentLightSelectionAndRemoveFromScene");
        Assert.False(light.gameObject.activeSelf);
        Assert.Equal(100f, light.theLight.intensity);
        Assert.Equal(30f, light.transform.position.z);
        Assert.Null(lights.currentSelectedLight);
    }

    [Fact]
    public void IntensityTintsTheGelAndTheHazeBeam()
    {
        Source4_Behaviour light = AddLight();
        Run("IntensitySlider 40");
        Assert.Equal(40f, light.theLight.intensity);
        Assert.Equal(new Color(0.9f, 0.9f, 0.9f), light.gelObj.GetComponent<Renderer>().material.color);
        Assert.Equal(0.04f, light.theLight.GetComponent<VolumetricLightBeam>().intensityInside, 5);
        Run("LightsManager SetSelectedLightIntensityValueByQuickButton 0");
        Assert.Equal(Color.black, light.gelObj.GetComponent<Renderer>().material.color);
        // Only the selected light changes, and light 2's gel stays white.
        Assert.Equal(Color.white, Light(2).gelObj.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void AmbientLightFollowsItsSliderAndQuickButtons()
    {
        Run("AmbientSlider 0.5");
        Assert.Equal(0.5f, lights.ambientLight.intensity);
        // The quick button's value is not the intensity itself: 75 gives 1.5.
        Run("LightsManager SetAmbientLightIntensityValueByQuickButton 75");
        Assert.Equal(1.5f, lights.ambientLight.intensity, 5);
    }

    [Fact]
    public void BeamSizeSetsTheSpotAndGoboAndCapsTheEdge()
    {
        Source4_Behaviour light = AddLight();
        Run("LightsManager SetSelectedLightBeamSizeValue 50");
        // A beam size of 50 sets the text, the spot angle and the gobo scale, and it switches the
        // size highlights.
        Assert.Equal(("Light 50<sup>o</sup>", 50f, 0.31f), (lights.selectedLightText.text, light.theLight.spotAngle, light.theGobo.transform.localScale.x));
        Assert.True(lights.highlightBeamSize50deg.activeSelf);
        Assert.False(lights.highlightBeamSize36deg.activeSelf);
        // The inner angle is capped at the beam size, so an edge of 30 on a 10 beam gives 10.
        Run("LightsManager SetSelectedLightBeamSizeValue 10", "BeamEdgeSlider 30");
        Assert.Equal((10f, 10f), (light.theLight.spotAngle, light.theLight.innerSpotAngle));
        Run("BeamEdgeSlider 4");
        Assert.Equal(4f, light.theLight.innerSpotAngle);
    }

    [Fact]
    public void HazeReachesEveryLightAndThoseAddedLater()
    {
        Source4_Behaviour first = AddLight();
        // The haze button stays selected while haze is on. Haze reaches lights added afterwards as
        // well.
        Run("HazeButton OnPointerClick", "HazeButton OnPointerExit");
        Assert.Equal("HazeButton", Selected);
        Assert.True(first.theLight.GetComponent<VolumetricLightBeam>().enabled);
        Assert.True(AddLight(trussSR).theLight.GetComponent<VolumetricLightBeam>().enabled);
        // A second click turns haze off and drops the button's selection.
        Run("HazeButton OnPointerClick", "HazeButton OnPointerExit");
        Assert.Null(Selected);
        Assert.False(first.theLight.GetComponent<VolumetricLightBeam>().enabled);
    }

    [Fact]
    public void AllOutDimsEveryLightAndClearsTheSelection()
    {
        AddLight(trussSL);
        AddLight(trussSR);
        // Every active light goes to 0 and the selection is cleared.
        Run("LightsManager SetAllLightsToOut");
        Assert.Equal(new[] { 0f, 0f }, new[] { Light(1), Light(2) }.Select(light => light.theLight.intensity));
        Assert.Null(lights.currentSelectedLight);
    }
}
