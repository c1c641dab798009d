/*
 * Manages a pool of light fixture objects, a cyc with top and bottom halves, the ambient light and
 * the selection panel UI. Start instantiates the pool with every instance inactive, and a fixture
 * counts as in use while it is active. The selection methods change which fixture or cyc half is
 * current and copy its values into the sliders, beam highlights, gel swatch and gobo widgets. The
 * fixture fields are always set and cleared as a pair, and a cyc half counts as selected while its
 * selection object is active. Both clear methods reset the panel and drop any cyc selection.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LightsManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. Each Awake overwrites it, so it refers to the most recently awoken
    /// instance.
    /// </summary>
    public static LightsManager theLightsManager;
    public GameObject source4;
    public int maxNumberOfLights = 8;
    public List<GameObject> lightFixturesPool = new List<GameObject>();
    public Light ambientLight;
    /// <summary>
    /// When true, GetLightFixtureFromPool adds a new instance once every pooled fixture is active,
    /// instead of returning null.
    /// </summary>
    public bool willGrow;
    /// <summary>
    /// Position a fixture is moved to when ResetLightToDefaultParameters runs. It is set in Awake.
    /// </summary>
    public Vector3 holdingPosition;

    /// <summary>
    /// Selected fixture and its Source4_Behaviour. Many methods check only the script for null
    /// before using the selection.
    /// </summary>
    public GameObject currentSelectedLight;
    public Source4_Behaviour currentSelectedLightScript;


    public Slider sliderIntensitySelected;
    public Slider sliderIntensityAmbient;
    public Slider sliderBeamEdge;


    public GameObject highlightBeamSize10deg;
    public GameObject highlightBeamSize19deg;
    public GameObject highlightBeamSize26deg;
    public GameObject highlightBeamSize36deg;
    public GameObject highlightBeamSize50deg;


    public Image gelImageMainSelectionArea;

    public GameObject cycImageUI;
    public Image cycImageComponentUI;
    public GameObject goboSelectedParentUI;
    public GameObject goboTypeInUseUI;
    public GameObject goboTypeNoneUI;
    public Image goboSelectedImageUI;
    public TMP_Text goboSelectedNameText;
    public GameObject gelImageParentUI;

    public TMP_Text colorNameTextUI;
    public TMP_Text selectedLightText;

    public GameObject cyc;
    public GameObject cycTopSelectionObj;
    public GameObject cycBottomSelectionObj;
    public TMP_Text cycColorNameText;
    public Cyc_Behaviour cycBehaviourScript;

    public MiscUI_Manager miscUIManagerScript;

    public bool isHazeActive;

    private void Awake()
    {
        theLightsManager = this;
        holdingPosition = new Vector3(0, 0, 30);
        isHazeActive = false;
    }
    /// <summary>
    /// SetDefaultValuesForUI runs before cycBehaviourScript, cycImageComponentUI and
    /// miscUIManagerScript are fetched. It only works here because none of the methods it calls use
    /// those three fields.
    /// </summary>
    void Start()
    {
        CreateLightFixturePool();
        // Copies the scene's ambient intensity into the slider. SetAmbientLightIntensityValue
        // copies it the other way.
        sliderIntensityAmbient.value = ambientLight.intensity;
        SetDefaultValuesForUI();
        cycBehaviourScript = cyc.GetComponent<Cyc_Behaviour>();
        cycImageComponentUI = cycImageUI.GetComponent<Image>();
        miscUIManagerScript = this.GetComponent<MiscUI_Manager>();
    }

    /// <summary>
    /// Takes a free pooled fixture for placement. Any prior selection is cleared first, so if the
    /// pool is exhausted the method returns with nothing selected. Otherwise the fixture is reset,
    /// highlighted and activated. The panel keeps the defaults left by the clear, because the
    /// fixture's values are not copied into the UI here.
    /// </summary>
    public void PopulateCurrentLightSelection()
    {
        ClearCurrentLightSelectionAndKeepInScene();
        currentSelectedLight = GetLightFixtureFromPool();
        if (currentSelectedLight == null)
        {
            return;
        }
        currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
        // Must come after the script field is set, because ResetLightToDefaultParameters uses both
        // selection fields.
        ResetLightToDefaultParameters();
        currentSelectedLightScript.SetToHighlightedMaterial();
        currentSelectedLight.SetActive(true);
    }

    /// <summary>
    /// Leaves exactly one cyc selection object active and fills the panel from that half. It does
    /// not clear a selected fixture. In SetSelectedLightIntensityValue a fixture script, when set,
    /// takes priority over the cyc.
    /// </summary>
    public void SelectCyc(bool isTop)
    {
        if (isTop)
        {
            cycBottomSelectionObj.SetActive(false);
            cycTopSelectionObj.SetActive(true);
        }
        else
        {
            cycTopSelectionObj.SetActive(false);
            cycBottomSelectionObj.SetActive(true);
        }
        SetSelectedCycParametersToUI();
    }

    /// <summary>
    /// Acts only when a cyc half is selected, so the clear methods can call it every time without
    /// resetting the panel again when no cyc was selected.
    /// </summary>
    public void RemoveCycFromSelection()
    {
        if (cycTopSelectionObj.activeInHierarchy || cycBottomSelectionObj.activeInHierarchy)
        {
            cycTopSelectionObj.SetActive(false);
            cycBottomSelectionObj.SetActive(false);
            DeActivateCycUI();
            SetDefaultValuesForUI();
        }
    }

    /// <summary>
    /// The colour goes to whichever half is selected, with top checked first. If neither half is
    /// selected, the call does nothing.
    /// </summary>
    public void SetCycColor(Color color, string colorName)
    {
        if (cycTopSelectionObj.activeInHierarchy)
        {
            cycBehaviourScript.SetColorForCycTop(color, colorName);
            cycImageComponentUI.color = color;
            cycColorNameText.text = colorName;
        }
        else if (cycBottomSelectionObj.activeInHierarchy)
        {
            cycBehaviourScript.SetColorForCycBottom(color, colorName);
            cycImageComponentUI.color = color;
            cycColorNameText.text = colorName;
        }
    }

    /// <summary>
    /// Moves the selection to the next active fixture in pool order, wrapping to the start. The
    /// first pass counts active fixtures and finds the selected one by its isSelected flag; if
    /// several are flagged, the last one wins. Example with active indices 1, 4 and 6: selected 4
    /// moves to 6, selected 6 wraps to 1, and with nothing selected index 1 is picked.
    /// </summary>
    public void SelectLightsWithArrowForward()
    {
        int lightsCount = lightFixturesPool.Count;
        int onLightCount = 0;
        int currentlySelectedLightID = -1;
        int tempID = -1;

        for (int i = 0; i < lightsCount; i++)
        {
            if (lightFixturesPool[i].activeInHierarchy)
            {
                onLightCount += 1;
                if (lightFixturesPool[i].GetComponent<Source4_Behaviour>().isSelected)
                {
                    currentlySelectedLightID = i;
                }
            }
        }

        // No fixtures are placed, so there is nothing to select.
        if (onLightCount == 0)
        {
            return;
        }

        // The only active fixture is already selected, so the selection stays as it is.
        if (onLightCount == 1 && currentlySelectedLightID != -1)
        {
            return;
        }

        // Nothing is selected, so the lowest active index is taken.
        if (currentlySelectedLightID == -1)
        {
            for (int i = 0; i < lightsCount; i++)
            {
                if (lightFixturesPool[i].activeInHierarchy)
                {
                    ClearCurrentLightSelectionAndKeepInScene();
                    currentSelectedLight = lightFixturesPool[i];
                    currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
                    currentSelectedLightScript.SetToHighlightedMaterial();
                    SetSelectedLightParameterValuesToUI();
                    return;
                }
            }
        }
        
        if (currentlySelectedLightID != -1)
        {
            // Searches upward, starting just after the selected index.
            for (int i = currentlySelectedLightID+1; i < lightsCount; i++)
            {
                if (lightFixturesPool[i].activeInHierarchy)
                {
                    ClearCurrentLightSelectionAndKeepInScene();
                    currentSelectedLight = lightFixturesPool[i];
                    currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
                    currentSelectedLightScript.SetToHighlightedMaterial();
                    SetSelectedLightParameterValuesToUI();
                    return;
                }
            }
        }

        // tempID stays -1, so this is reached whenever a fixture is selected and no active fixture
        // follows it. Because at least two fixtures are active, the scan below the selected index
        // finds the lowest one.
        if (tempID == -1)
        {
            for (int i = 0; i < currentlySelectedLightID; i++)
            {
                if (lightFixturesPool[i].activeInHierarchy)
                {
                    ClearCurrentLightSelectionAndKeepInScene();
                    currentSelectedLight = lightFixturesPool[i];
                    currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
                    currentSelectedLightScript.SetToHighlightedMaterial();
                    SetSelectedLightParameterValuesToUI();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Mirror of the forward cycle: moves to the previous active fixture and wraps to the highest.
    /// Example with active indices 1, 4 and 6: selected 4 moves to 1, selected 1 wraps to 6, and
    /// with nothing selected index 6 is picked.
    /// </summary>
    public void SelectLightsWithArrowBackwards()
    {
        int lightsCount = lightFixturesPool.Count;
        int onLightCount = 0;
        int currentlySelectedLightID = -1;
        int tempID = -1;

        for (int i = 0; i < lightsCount; i++)
        {
            if (lightFixturesPool[i].activeInHierarchy)
            {
                onLightCount += 1;
                
                if (lightFixturesPool[i].GetComponent<Source4_Behaviour>().isSelected)
                {
                    currentlySelectedLightID = i;
                }
            }
        }

        if (onLightCount == 0)
        {
            return;
        }

        if (onLightCount == 1 && currentlySelectedLightID != -1)
        {
            return;
        }

        if (currentlySelectedLightID == -1)
        {
            for (int i = lightsCount-1; i >= 0; i--)
            {
                if (lightFixturesPool[i].activeInHierarchy)
                {
                    ClearCurrentLightSelectionAndKeepInScene();
                    currentSelectedLight = lightFixturesPool[i];
                    currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
                    currentSelectedLightScript.SetToHighlightedMaterial();
                    SetSelectedLightParameterValuesToUI();
                    return;
                }
            }
        }

        if (currentlySelectedLightID != -1)
        {
            // Searches downward, starting just below the selected index. The search is skipped
            // when the selected fixture sits at index 0.
            int tempVal = currentlySelectedLightID -1;

            if (tempVal >=0)
            {
                for (int i = tempVal; i >= 0; i--)
                {
                    if (lightFixturesPool[i].activeInHierarchy)
                    {
                        ClearCurrentLightSelectionAndKeepInScene();
                        currentSelectedLight = lightFixturesPool[i];
                        currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
                        currentSelectedLightScript.SetToHighlightedMaterial();
                        SetSelectedLightParameterValuesToUI();
                        return;
                    }
                }
            }
        }

        // Wrap-around case. Nothing active lies below the selected index, so scanning from the top
        // while skipping that index finds the highest active fixture above it.
        if (tempID == -1)
        {
            for (int i = lightsCount -1; i >= 0; i--)
            {
                if (lightFixturesPool[i].activeInHierarchy && i != currentlySelectedLightID)
                {
                    ClearCurrentLightSelectionAndKeepInScene();
                    currentSelectedLight = lightFixturesPool[i];
                    currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
                    currentSelectedLightScript.SetToHighlightedMaterial();
                    SetSelectedLightParameterValuesToUI();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Unlike PopulateCurrentLightSelection, this keeps the fixture's current parameters and copies
    /// them into the panel. It then ensures the object is active.
    /// </summary>
    public void AddSelectedLightToCurrentSelection(GameObject selectionToAdd)
    {
        ClearCurrentLightSelectionAndKeepInScene();
        currentSelectedLight = selectionToAdd;
        currentSelectedLightScript = currentSelectedLight.GetComponent<Source4_Behaviour>();
        currentSelectedLightScript.SetToHighlightedMaterial();
        SetSelectedLightParameterValuesToUI();
        currentSelectedLight.SetActive(true);
    }

    /// <summary>
    /// Precondition: a fixture is selected. Both the transform and the script are used without a
    /// null check.
    /// </summary>
    public void SetPositionAndRotationForCurrentedSelectedLight(Vector3 pos, Quaternion rot, bool isFloorPos, int posID)
    {
        currentSelectedLight.transform.position = pos;      
        currentSelectedLight.transform.rotation = rot;
        currentSelectedLightScript.SetUpFixtureAsFloorUnit(isFloorPos);
        currentSelectedLightScript.placementPosID = posID;
    }

    /// <summary>
    /// Toggles the selected fixture's active state, and requires a selection. While inactive, the
    /// fixture counts as free to GetLightFixtureFromPool and is skipped by both arrow methods.
    /// </summary>
    public void AdjustVisibilityDuringMoveAndPlace(bool isVisible)
    {
        currentSelectedLight.SetActive(isVisible);
    }

    /// <summary>
    /// Deselects without hiding. It restores the fixture's normal material, clears both fields and
    /// resets the panel, then drops any cyc selection, leaving nothing selected.
    /// </summary>
    public void ClearCurrentLightSelectionAndKeepInScene()
    {
        if (currentSelectedLight != null)
        {
            currentSelectedLightScript.SetToMainMaterial();
            currentSelectedLight = null;
            currentSelectedLightScript = null;
            SetDefaultValuesForUI();
        }
        RemoveCycFromSelection();
    }

    /// <summary>
    /// Returns the fixture to the pool by deactivating it. The reset runs before the fields are
    /// cleared, because ResetLightToDefaultParameters reads both of them.
    /// </summary>
    public void ClearCurrentLightSelectionAndRemoveFromScene()
    {
        if (currentSelectedLight != null)
        {
            currentSelectedLight.SetActive(false);
            ResetLightToDefaultParameters();
            currentSelectedLight = null;
            currentSelectedLightScript = null;
            SetDefaultValuesForUI();
        }
        RemoveCycFromSelection();
    }

    /// <summary>
    /// Requires both selection fields to be set.
    /// </summary>
    public void ResetLightToDefaultParameters()
    {
        currentSelectedLight.transform.position = holdingPosition;
        currentSelectedLightScript.SetDefaultParamenterValuesForLight();
    }

    public void ResetRotationForSelectedLight()
    {
        if (currentSelectedLightScript != null)
        {
            currentSelectedLightScript.SetRotationToDefault();
        }
    }

    /// <summary>
    /// Clears the selection, then sets intensity 0 on every active fixture. Inactive pooled
    /// fixtures keep their values.
    /// </summary>
    public void SetAllLightsToOut()
    {
        ClearCurrentLightSelectionAndKeepInScene();
        for (int i = 0; i < lightFixturesPool.Count; i++)
        {
            if (lightFixturesPool[i].activeInHierarchy)
            {
                lightFixturesPool[i].GetComponent<Source4_Behaviour>().SetIntensityForLight(0);
            }
        }
    }

    /// <summary>
    /// The flag is toggled before the loop, so it already holds the new state while each fixture
    /// updates. Every pooled fixture is told, whether active or not.
    /// </summary>
    public void SetHazeForAllLights()
    {
        isHazeActive = !isHazeActive;
        for (int i = 0; i < lightFixturesPool.Count; i++)
        {
            lightFixturesPool[i].GetComponent<Source4_Behaviour>().SetHazeBeamOnOff();
        }
    }

    public void SetAmbientLightIntensityValue()
    {
        ambientLight.intensity = sliderIntensityAmbient.value;
    }

    /// <summary>
    /// Turns a 0 to 100 button value into a fraction of the slider maximum; for example, 25 with
    /// maxValue 8 gives 2. Only the slider is changed here.
    /// </summary>
    public void SetAmbientLightIntensityValueByQuickButton(int value)
    {
        float maxInt = sliderIntensityAmbient.maxValue;
        float floatVal = value * 0.01f;
        sliderIntensityAmbient.value = maxInt * floatVal;
    }

    /// <summary>
    /// A selected fixture takes priority. Otherwise the slider value goes to whichever cyc half is
    /// selected, and Cyc_Behaviour reads it on a 0 to 100 scale.
    /// </summary>
    public void SetSelectedLightIntensityValue()
    {
        if (currentSelectedLightScript != null)
        {
            currentSelectedLightScript.SetIntensityForLight(sliderIntensitySelected.value);
        }
        else
        {
            if (cycTopSelectionObj.activeInHierarchy)
            {
                cycBehaviourScript.SetIntensityForCycTop(sliderIntensitySelected.value);
            }
            else if (cycBottomSelectionObj.activeInHierarchy)
            {
                cycBehaviourScript.SetIntensityForCycBottom(sliderIntensitySelected.value);
            }
        }
    }

    /// <summary>
    /// Same mapping as the ambient quick button, applied to the selection slider's maximum.
    /// </summary>
    public void SetSelectedLightIntensityValueByQuickButton(int value)
    {
        float maxInt = sliderIntensitySelected.maxValue;
        float floatVal = value * 0.01f;
        sliderIntensitySelected.value = maxInt * floatVal;
    }

    /// <summary>
    /// Shows the selected fixture's light colour and name, or white and the none-name when no
    /// fixture script is set.
    /// </summary>
    public void SetColorForGelImageInMainSelectionAreaUI()
    {
        if (currentSelectedLightScript != null)
        {
            gelImageMainSelectionArea.color = currentSelectedLightScript.theLight.color;
            colorNameTextUI.text = currentSelectedLightScript.lightColorName;
        }
        else
        {
            gelImageMainSelectionArea.color = Color.white;
            colorNameTextUI.text = TagsAndNames.colorNameNone;
        }
    }

    public void SetSelectedLightColorValue(Color color, string colorName)
    {
        if (currentSelectedLightScript != null)
        {
            currentSelectedLightScript.SetColorForLight(color, colorName);
            SetColorForGelImageInMainSelectionAreaUI();
        }
    }

    /// <summary>
    /// Also sets the edge slider's maximum to the beam size and fills the slider to it. Choosing
    /// 26, for example, gives an edge slider at 26 of 26, so the edge cannot exceed the beam.
    /// </summary>
    public void SetSelectedLightBeamSizeValue(int value)
    {
        if (currentSelectedLightScript != null)
        {
            SetBeamSizeHighLightUI_ToSelectedValue(value);
            currentSelectedLightScript.SetBeamSizeForLight(value);
            sliderBeamEdge.maxValue = value;
            sliderBeamEdge.value = value;
        }
    }

    /// <summary>
    /// Turns every highlight off, then turns on the one matching an exact size of 10, 19, 26, 36 or
    /// 50 and sets its label. Any other value leaves all highlights off and the label unchanged.
    /// </summary>
    public void SetBeamSizeHighLightUI_ToSelectedValue(int value)
    {
        SetBeamSizeHighLightsToAllOff();
        switch (value)
        {
            case 10:
                highlightBeamSize10deg.SetActive(true);
                selectedLightText.text = TagsAndNames.light10degText;
                break;
            case 19:
                highlightBeamSize19deg.SetActive(true);
                selectedLightText.text = TagsAndNames.light19degText;
                break;
            case 26:
                highlightBeamSize26deg.SetActive(true);
                selectedLightText.text = TagsAndNames.light26degText;
                break;
            case 36:
                highlightBeamSize36deg.SetActive(true);
                selectedLightText.text = TagsAndNames.light36degText;
                break;
            case 50:
                highlightBeamSize50deg.SetActive(true);
                selectedLightText.text = TagsAndNames.light50degText;
                break;
            default:
                break;
        }
    }

    public void SetBeamSizeHighLightsToAllOff()
    {
        highlightBeamSize10deg.SetActive(false);
        highlightBeamSize19deg.SetActive(false);
        highlightBeamSize26deg.SetActive(false);
        highlightBeamSize36deg.SetActive(false);
        highlightBeamSize50deg.SetActive(false);
    }

    public void SetSelectedLightBeamEdge()
    {
        if (currentSelectedLightScript != null)
        {
            currentSelectedLightScript.SetBeamEdgeForLightSoft(sliderBeamEdge.value);
        }
    }

    /// <summary>
    /// Precondition: a fixture script is set. The edge slider's maximum is set before its value,
    /// because a Slider clamps its value to the maximum left by the previous fixture.
    /// </summary>
    public void SetSelectedLightParameterValuesToUI()
    {
        sliderIntensitySelected.value = currentSelectedLightScript.theLight.intensity;
        SetBeamSizeHighLightUI_ToSelectedValue(currentSelectedLightScript.lightBeamSize);
        sliderBeamEdge.maxValue = currentSelectedLightScript.lightBeamSize;
        sliderBeamEdge.value = currentSelectedLightScript.lightBeamEdgeSoft;
        SetColorForGelImageInMainSelectionAreaUI();
        GetGoboInfoFromSelectedAndSetToUI(currentSelectedLightScript.goboID);
    }

    /// <summary>
    /// Fills the panel from the selected cyc half, using the same intensity slider as the fixtures.
    /// </summary>
    public void SetSelectedCycParametersToUI()
    {
        if (cycTopSelectionObj.activeInHierarchy)
        {
            sliderIntensitySelected.value = cycBehaviourScript.intensityCycTop;
            ActivateCycUI(cycBehaviourScript.currentTopColor, cycBehaviourScript.currentTopColorName);
            selectedLightText.text = TagsAndNames.cycTopText;
        }
        else if (cycBottomSelectionObj.activeInHierarchy)
        {
            sliderIntensitySelected.value = cycBehaviourScript.intensityCycBottom;
            ActivateCycUI(cycBehaviourScript.currentBottomColor, cycBehaviourScript.currentBottomColorName);
            selectedLightText.text = TagsAndNames.cycBottomText;
        }
    }

    /// <summary>
    /// Swaps the gel and gobo areas for the cyc colour swatch. DeActivateCycUI reverses this.
    /// </summary>
    public void ActivateCycUI(Color color, string colorName)
    {
        gelImageParentUI.SetActive(false);
        goboSelectedParentUI.SetActive(false);
        cycImageComponentUI.color = color;
        cycColorNameText.text = colorName;
        cycImageUI.SetActive(true);
    }

    public void DeActivateCycUI()
    {
        cycImageUI.SetActive(false);
        gelImageParentUI.SetActive(true);
        goboSelectedParentUI.SetActive(true);
    }

    /// <summary>
    /// Sends the gobo texture to the fixture and updates the gobo area. Without a selected fixture
    /// script, nothing happens.
    /// </summary>
    public void SetSelectedLightGoboType (int theGoboID, Texture2D goboTex, Sprite goboSprite, string goboName)
    {
        if (currentSelectedLightScript != null)
        {
            currentSelectedLightScript.SetGoboType(theGoboID, goboTex);
            SetValuesForGoboUI(theGoboID, goboSprite, goboName);
        }
    }

    /// <summary>
    /// The none gobo id shows the empty state. Any other id shows the given sprite and name.
    /// </summary>
    public void SetValuesForGoboUI(int goboID, Sprite goboImage, string goboName)
    {
        if (goboID == TagsAndNames.goboTypeNone)
        {
            SetSelectedLightGoboDefaultUI();
        }
        else
        {
            goboTypeNoneUI.SetActive(false);
            goboSelectedImageUI.sprite = goboImage;
            goboSelectedNameText.text = goboName;
            goboTypeInUseUI.SetActive(true);
            goboSelectedParentUI.SetActive(true);
        }
    }

    /// <summary>
    /// Looks up the sprite on MiscUI_Manager and the name on TagsAndNames for a stored gobo id.
    /// This needs miscUIManagerScript, which is fetched in Start. An unknown id leaves the gobo
    /// area unchanged.
    /// </summary>
    public void GetGoboInfoFromSelectedAndSetToUI(int goboID)
    {
        switch (goboID)
        {
            case TagsAndNames.goboTypeNone:
                SetSelectedLightGoboDefaultUI();
                break;
            case TagsAndNames.goboTypeLeaves:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteLeaves, TagsAndNames.goboNameLeaves);
                break;
            case TagsAndNames.goboTypeStruts:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteStruts, TagsAndNames.goboNameStruts);
                break;
            case TagsAndNames.goboTypeWindow:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteWindow, TagsAndNames.goboNameWindow);
                break;
            case TagsAndNames.goboTypeClouds:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteClouds, TagsAndNames.goboNameClouds);
                break;
            case TagsAndNames.goboTypeBlobs:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteBlobs, TagsAndNames.goboNameBlobs);
                break;
            case TagsAndNames.goboTypeSlashes:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteSlashes, TagsAndNames.goboNameSlashes);
                break;
            case TagsAndNames.goboTypeTiles:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteTiles, TagsAndNames.goboNameTiles);
                break;
            case TagsAndNames.goboTypeDots:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteDots, TagsAndNames.goboNameDots);
                break;
            case TagsAndNames.goboTypeHatch:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteHatch, TagsAndNames.goboNameHatch);
                break;
            case TagsAndNames.goboTypeCity:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteCity, TagsAndNames.goboNameCity);
                break;
            case TagsAndNames.goboTypeSticks:
                SetValuesForGoboUI(goboID, miscUIManagerScript.goboSpriteSticks, TagsAndNames.goboNameSticks);
                break;
            default:
                break;
        }
    }

    public void SetSelectedLightGoboDefaultUI()
    {
        goboTypeInUseUI.SetActive(false);
        goboTypeNoneUI.SetActive(true);
        goboSelectedNameText.text = TagsAndNames.goboNameNone;
        goboSelectedParentUI.SetActive(true);
    }

    /// <summary>
    /// Resets the panel to its no-selection state. The clear methods null the fixture script first,
    /// so the gel swatch here turns white with the none-name.
    /// </summary>
    public void SetDefaultValuesForUI()
    {
        sliderIntensitySelected.value = 0;
        SetBeamSizeHighLightsToAllOff();
        sliderBeamEdge.value = 0;
        SetColorForGelImageInMainSelectionAreaUI();
        selectedLightText.text = TagsAndNames.noLightsSelectedText;
        SetSelectedLightGoboDefaultUI();
    }

    /// <summary>
    /// Fills the pool with maxNumberOfLights inactive copies of source4.
    /// </summary>
    private void CreateLightFixturePool()
    {
        for (int i = 0; i < maxNumberOfLights; i++)
        {
            GameObject tempLightFixture = Instantiate(source4);
            tempLightFixture.SetActive(false);
            lightFixturesPool.Add(tempLightFixture);
        }
    }

    /// <summary>
    /// Returns the first inactive pooled fixture. When every fixture is active, it adds one if
    /// willGrow is set and otherwise returns null. With maxNumberOfLights at its default of 8, all
    /// placed and willGrow false, a ninth request returns null.
    /// </summary>
    public GameObject GetLightFixtureFromPool()
    {
        for (int i = 0; i < lightFixturesPool.Count; i++)
        {
            if (!lightFixturesPool[i].activeInHierarchy)
            {
                return lightFixturesPool[i];
            }
        }

        if (willGrow)
        {
            GameObject tempLightFixture = Instantiate(source4);
            tempLightFixture.SetActive(false);
            lightFixturesPool.Add(tempLightFixture);
            return tempLightFixture;
        }
        return null;
    }

}
