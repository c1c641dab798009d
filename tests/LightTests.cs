using UnityEngine;
using Xunit;

public class LightTests : StageTest
{
    [Fact]
    public void AddingALightPlacesItOnTheTrussThatWasClicked()
    {
        Run("AddLightButton OnPointerClick", "mouse " + cyc);
        Source4_Behaviour light = lights.currentSelectedLightScript;
        Assert.True(stage.inputManager.isTimeToAddLight);
        Assert.False(light.gameObject.activeSelf);
        Run("mouse " + trussSL, "AddLightButton OnPointerExit");
        Assert.True(light.gameObject.activeSelf);
        Assert.Equal("AddLightButton", Selected);
        Run("click " + trussSL);
        Assert.False(stage.inputManager.isTimeToAddLight);
        Assert.Null(Selected);
        Assert.Equal(TagsAndNames.trussSLposID, light.placementPosID);
        Assert.Equal(6.2f, light.transform.position.x, 3);
        Assert.False(light.isFloorUnit || light.floorBase.activeSelf);
        Run("mouse " + floor);
        Assert.Equal(6.2f, light.transform.position.x, 3);
    }
}
