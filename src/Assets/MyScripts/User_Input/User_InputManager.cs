/*
 * Each frame this casts a ray from the main camera through the mouse pointer and sends the hit
 * either to placing a newly added light or to selecting and aiming an existing one.
 * AddNewLightToStage turns on placement mode through isTimeToAddLight, but only after
 * LightsManager hands it a light. While that mode is on, Update sends every frame to
 * MoveAndPlaceNewLight, and a left click commits the light. Otherwise a hit goes to
 * SelectOrAimLight. The ray, hit and isHit fields carry the current frame's raycast into these
 * methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class User_InputManager : MonoBehaviour
{
    public Camera mainCam;
    /// <summary>
    /// Placement mode flag. While it is true, selecting and aiming are skipped.
    /// </summary>
    public bool isTimeToAddLight;

    private Ray ray;
    /// <summary>
    /// Other methods read this only after Update has set isHit from the same raycast.
    /// </summary>
    private RaycastHit hit;
    private bool isHit;



    public void AddNewLightToStage()
    {
        LightsManager.theLightsManager.PopulateCurrentLightSelection();
        // Stays null when no fixture can be handed out, such as a full pool that may not grow, so
        // placement mode is never turned on.
        if (LightsManager.theLightsManager.currentSelectedLight == null)
        {
            return;
        }
        // Keeps the light hidden until the pointer is over a valid spot.
        LightsManager.theLightsManager.AdjustVisibilityDuringMoveAndPlace(false);
        isTimeToAddLight = true;
    }



    private void Update()
    {
        ray = mainCam.ScreenPointToRay(Input.mousePosition);
        isHit = Physics.Raycast(ray, out hit);

        // Placement runs even when the ray misses, so that it can hide the light when the pointer
        // leaves every spot.
        if (isTimeToAddLight == true)
        {
            MoveAndPlaceNewLight();
        }
        else if (isHit == true)
        {
            SelectOrAimLight();
        }
    }



    public void MoveAndPlaceNewLight()
    {
        // -1 marks "no valid spot", both for a miss and for an unknown tag.
        int posID = -1;

        if (isHit == true)
        {
            posID = GetPlacementPosID(hit.collider.tag);
        }

        if (posID == -1)
        {
            LightsManager.theLightsManager.AdjustVisibilityDuringMoveAndPlace(false);
            return;
        }

        LightsManager.theLightsManager.AdjustVisibilityDuringMoveAndPlace(true);
        LightsManager.theLightsManager.SetPositionAndRotationForCurrentedSelectedLight(hit.point, hit.transform.rotation, posID == TagsAndNames.floorPosID, posID);

        // The click commits the position set just above in this frame. Clearing the selected UI
        // object releases the add button.
        if (Input.GetMouseButtonDown(0))
        {
            isTimeToAddLight = false;
            EventSystem.current.SetSelectedGameObject(null);
        }
    }



    public int GetPlacementPosID(string placementTag)
    {
        switch (placementTag)
        {
            case TagsAndNames.trussSL:
                return TagsAndNames.trussSLposID;
            case TagsAndNames.trussSR:
                return TagsAndNames.trussSRposID;
            case TagsAndNames.trussOverHead:
                return TagsAndNames.overheadposID;
            case TagsAndNames.floor:
                return TagsAndNames.floorPosID;
            default:
                return -1;
        }
    }



    /// <summary>
    /// Because of the else, a press on a fixture only selects it. Holding the button over floor,
    /// wall, cyc or scenic surfaces aims the selected light every frame.
    /// </summary>
    public void SelectOrAimLight()
    {
        string hitTag = hit.collider.tag;

        if (Input.GetMouseButtonDown(0) && hitTag == TagsAndNames.source4)
        {
            // The root is used so that a hit on any child collider selects the whole unit.
            LightsManager.theLightsManager.AddSelectedLightToCurrentSelection(hit.transform.root.gameObject);
        }
        else if (Input.GetMouseButton(0) && LightsManager.theLightsManager.currentSelectedLightScript != null)
        {
            if (hitTag == TagsAndNames.floor || hitTag == TagsAndNames.wall || hitTag == TagsAndNames.cyc || hitTag == TagsAndNames.scenicElement)
            {
                LightsManager.theLightsManager.currentSelectedLightScript.RotateLightingUnit(hit.point);
            }
        }
    }

}
