/*
 * Cycles through a list of scenic models, keeping one active and moving a camera to a preset
 * position for it. Awake caches the model count and records which model is already active. The
 * Switch methods hide that model, step the index with wrap-around, show the new model and pass its
 * index to SetCamPosByModelID.
 */
using System.Collections.Generic;
using UnityEngine;


public class ScenicElementsManager : MonoBehaviour
{
    public List<GameObject> mainModels;
    /// <summary>
    /// Stays -1 unless FindCurrentSelectedModel finds an active model; the Switch methods need a
    /// valid index here, so one model must be active at Awake.
    /// </summary>
    public int currentSelectedModel = -1;
    public Camera modelCam;

    /// <summary>
    /// Holds the last applied position; the per-model presets are fixed in code.
    /// </summary>
    private Vector3 modelCamPos = new Vector3(0f, 1.82f, 1.15f);
    private Vector3 modelCamDefaultPos = new Vector3(0f, 1.82f, 1.15f);
    private Vector3 modelCamPosMidnight = new Vector3(0f, 1.82f, 1.15f);
    private Vector3 modelCamPosVenus = new Vector3(0f, 1.82f, 1.15f);
    private Vector3 modelCamPosCube = new Vector3(0f, 1.82f, 4.5f);
    private Vector3 modelCamPosPiano = new Vector3(0f, 1.44f, 7.77f);
    private Vector3 modelCamPosBand = new Vector3(0.3f, 2.2f, 13f);
    public int modelCountTotal;



    private void Awake()
    {
        modelCountTotal = mainModels.Count;
        FindCurrentSelectedModel();
    }



    public void SetCamPosByModelID(int modelID)
    {
        // Cases are keyed by list index, so reordering mainModels changes which preset each model
        // gets; 5 and any unlisted index use the default.
        switch (modelID)
        {
            case 0:
                modelCamPos = modelCamPosMidnight;
                break;

            case 1:
                modelCamPos = modelCamPosVenus;
                break;

            case 2:
                modelCamPos = modelCamPosCube;
                break;

            case 3:
                modelCamPos = modelCamPosPiano;
                break;

            case 4:
                modelCamPos = modelCamPosBand;
                break;


            case 5:
                modelCamPos = modelCamDefaultPos;
                break;


            default:
                modelCamPos = modelCamDefaultPos;
                break;

        }

        modelCam.transform.position = modelCamPos;

    } //ends function



    public void SwitchModelForward()
    {
        mainModels[currentSelectedModel].SetActive(false);
        currentSelectedModel++;

        // With 6 models, moving forward from index 5 gives 6, which wraps to 0.
        if(currentSelectedModel >= modelCountTotal)
        {
            currentSelectedModel = 0;
        }

        mainModels[currentSelectedModel].SetActive(true);
        SetCamPosByModelID(currentSelectedModel);
    }

    public void SwitchModelBackward()
    {
        mainModels[currentSelectedModel].SetActive(false);
        currentSelectedModel--;

        if (currentSelectedModel < 0)
        {
            currentSelectedModel = modelCountTotal -1;
        }

        mainModels[currentSelectedModel].SetActive(true);
        SetCamPosByModelID(currentSelectedModel);
    }


    /// <summary>
    /// Takes the first model active in the hierarchy; if none is, currentSelectedModel keeps its
    /// previous value.
    /// </summary>
    public void FindCurrentSelectedModel()
    {
        for(int i = 0; i < modelCountTotal; ++i)
        {
            if(mainModels[i].activeInHierarchy == true)
            {
                currentSelectedModel = i;
                return;
            }
        }

    }



}
