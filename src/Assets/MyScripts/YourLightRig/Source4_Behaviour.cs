/*
 * Drives one stage fixture: a spot Light, a volumetric haze beam, a gel mesh tinted by color and
 * intensity, a gobo quad sized to the beam angle, and body renderers swapped between normal and
 * highlight materials. Awake caches components, then applies defaults through the public setters,
 * which keep the Light, gel, beam and gobo in step with the fixture's fields. Selection and the
 * main collider change together: highlighting turns the collider off and restoring the main
 * material turns it on.
 */
using UnityEngine;
using VLB;


public class Source4_Behaviour : MonoBehaviour
{
    public Transform lightObj;
    public Transform lampAndBodyObj;
    public Transform trunionArm;
    public GameObject gelObj;
    public GameObject floorBase;

    public Light theLight;
    public GameObject theGobo;
    public BoxCollider theMainCollider;

    public Transform source4BodyTransform;
    public Transform trunionArmTransform;
    public Transform floorBaseTransform;

    public Material mainMaterial;
    public Material highLightedMaterial;

    private Renderer source4BodyRenderer;
    private Renderer trunionArmRenderer;
    private Renderer floorBaseRenderer;
    private Renderer gelObjectRenderer;
    private Renderer goboObjectRenderer;

    private VolumetricLightBeam hazeBeam;

    public bool isFloorUnit;
    public int goboID;
    public float xRot;
    public float zRot;
    public Vector3 tArmRot;
    public float lightIntensity;
    public float lightBeamEdgeSoft;
    public int placementPosID = -1;
    public int lightBeamSize = 36;
    public Color lightColor;
    public string lightColorName;
    public float hazeBeamIntensity;
    public bool isSelected;

    private float lightIntensityDefault = 100f;
    private int lightBeamSizeDefault = 36;
    private Color lightColorDefault = Color.white;
    public Vector3 rotLampAndBodyDefault = new Vector3(180f, 0f ,0f);
    public Vector3 rotTrunionArmDefault = new Vector3(90f, 0f, 0f);

    /// <summary>
    /// Gobo quad scale for each beam angle in degrees; SetGoboSizeForLight chooses one by exact
    /// match.
    /// </summary>
    private float gobo10degScaler = 0.05f;
    private float gobo19degScaler = 0.1f;
    private float gobo26degScaler = 0.15f;
    private float gobo36degScaler = 0.21f;
    private float gobo50degScaler = 0.31f;


    private float normalizedValue;

 
    private void Awake()
    {
        // Components must be cached before the defaults run, since the setters write through them.
        SetUpInitialComponentsAndUnitSettings();
        SetDefaultParamenterValuesForLight();
    }

    private void OnEnable()
    {
        // The haze flag is read from LightsManager.theLightsManager each time the fixture is
        // enabled, so that manager must already exist.
        SetHazeBeamOnOff();
    }

    private void OnDisable()
    {
        // A disabled fixture drops its selected state and turns off its collider.
        SetColliderActivation(false);
        isSelected = false;
    }

    public void SetUpInitialComponentsAndUnitSettings()
    {
        theLight = lightObj.GetComponent<Light>();
        tArmRot = new Vector3(0, 0, 0);        
        isFloorUnit = false;

        source4BodyRenderer = source4BodyTransform.GetComponent<Renderer>();
        trunionArmRenderer = trunionArmTransform.GetComponent<Renderer>();
        floorBaseRenderer = floorBaseTransform.GetComponent<Renderer>();

        gelObjectRenderer = gelObj.GetComponent<Renderer>();
        goboObjectRenderer = theGobo.GetComponent<Renderer>();
        theMainCollider = lampAndBodyObj.GetComponent<BoxCollider>();
        hazeBeam = theLight.GetComponent<VolumetricLightBeam>();
    }



    public void SetToHighlightedMaterial()
    {
        source4BodyRenderer.material = highLightedMaterial;
        trunionArmRenderer.material = highLightedMaterial;
        floorBaseRenderer.material = highLightedMaterial;

        isSelected = true;
        SetColliderActivation(false);
    }

    public void SetToMainMaterial()
    {
        source4BodyRenderer.material = mainMaterial;
        trunionArmRenderer.material = mainMaterial;
        floorBaseRenderer.material = mainMaterial;

        isSelected = false;
        SetColliderActivation(true);
    }


    public void SetUpFixtureAsFloorUnit(bool isFloor)
    {
        if(isFloor == true)
        {
            isFloorUnit = true;
            floorBase.SetActive(true);            
        }
        else
        {
            isFloorUnit = false;
            floorBase.SetActive(false);
        }
    }

    public void SetColliderActivation(bool isTimeToActivate)
    {
        theMainCollider.enabled = isTimeToActivate;
    }

    public void RotateLightingUnit(Vector3 lookPos)
    {
        // Floor units force zRot to 180. This method never sets it back, so the value holds for
        // later calls.
        if (isFloorUnit == true)
        {
            zRot = 180f;
        }

        // The body aims straight at the target, while the trunnion arm copies only the body's yaw
        // and keeps xRot and zRot on its other axes.
        lampAndBodyObj.LookAt(lookPos); // look at position the placement...
        tArmRot.x = xRot;
        tArmRot.z = zRot;
        tArmRot.y = lampAndBodyObj.eulerAngles.y;
        trunionArm.rotation = Quaternion.Euler(tArmRot);

    } // ends rotation method for the rig

    public void SetRotationToDefault()
    {
        lampAndBodyObj.localEulerAngles = rotLampAndBodyDefault;
        trunionArm.localEulerAngles = rotTrunionArmDefault;
    }

    public void SetDefaultParamenterValuesForLight()
    {
        // The light stays off while defaults are written and is switched on only after intensity,
        // color and beam size are applied.
        SetOnValueForLight(false);
        lightIntensity = lightIntensityDefault;
        lightBeamSize = lightBeamSizeDefault;
        // The soft edge equals the beam size, so the inner and outer spot angles match.
        lightBeamEdgeSoft = lightBeamSize;
        lightColor = lightColorDefault;
        goboID = TagsAndNames.goboTypeNone;
        lightColorName = TagsAndNames.colorNameNone;
        SetRotationToDefault();


        SetIntensityForLight(lightIntensity);
        SetColorForLight(lightColor, lightColorName);
        SetBeamSizeForLight(lightBeamSize);
        SetOnValueForLight(true);
        SetGoboType(goboID, null);
    }
        

    public void SetOnValueForLight(bool isOn)
    {
        theLight.enabled = isOn;
    }

    /// <summary>
    /// One intensity value feeds the Light, the gel tint and the haze beam.
    /// </summary>
    public void SetIntensityForLight(float value)
    {
        lightIntensity = value;
        theLight.intensity = lightIntensity;
        SetIntensityForGelColor();
        SetIntensityForHazeBeam(lightIntensity);

    }


    private void SetIntensityForHazeBeam(float value)
    {
        // Intensity is scaled by a thousandth: 100 gives 0.1, and 1000 reaches the beam's ceiling
        // of 1.
        hazeBeamIntensity = value * 0.001f; // BeamIntensity can only go to "1";
        hazeBeam.intensityInside = hazeBeamIntensity;
        hazeBeam.intensityOutside = hazeBeamIntensity;
        hazeBeam.UpdateAfterManualPropertyChange();

    }

    public void SetHazeBeamOnOff()
    {
        bool isHazeOn = LightsManager.theLightsManager.isHazeActive;
        
        if(isHazeOn == true)
        {
            hazeBeam.enabled = true;
        }        
        else
        {
            hazeBeam.enabled = false;
        }
    }


    public void SetBeamSizeForLight(int size)
    {
        lightBeamSize = size;
        theLight.spotAngle = lightBeamSize;
        // Setting the beam size also resets the inner angle to the same value and rescales the
        // gobo.
        SetBeamEdgeForLightSoft(lightBeamSize);
        SetGoboSizeForLight(lightBeamSize);
    }

    public void SetBeamEdgeForLightSoft(float softEdge)
    {
        lightBeamEdgeSoft = softEdge;
        theLight.innerSpotAngle = lightBeamEdgeSoft;
    }

    public void SetColorForLight(Color color, string colorName)
    {
        lightColor = color;
        theLight.color = lightColor;
        lightColorName = colorName;
        SetIntensityForGelColor();
    }


    public void SetIntensityForGelColor()
    {
        // Blends from black toward the light color by normalized intensity, so a dim light shows a
        // dark gel.
        Color pickedColor = Color.Lerp(Color.black, lightColor, GetNormalizedValue(lightIntensity));

        gelObjectRenderer.material.color = pickedColor;
    }
    

    public float GetNormalizedValue(float value)
    {
        // Maps intensity to a value from 0 to 1 by adding 50 and dividing by 100: 20 gives 0.7,
        // and 50 or more gives 1. The cut-off below reads the lightIntensity field, which matches
        // the argument when called from SetIntensityForGelColor. At 0.01 or less the result is 0.
        value = value + 50f;
        normalizedValue = Mathf.Clamp01(value * 0.01f);

        if(lightIntensity <= 0.01f)
        {
            normalizedValue = 0f;
        }

        return normalizedValue;
    }

    



    public void SetGoboSizeForLight(int size)
    {
        float scaleValue = 0f;

        // Only these five angles have a scale. Any other size leaves scaleValue at 0, which
        // shrinks the gobo to nothing in x and y.
        switch (size)
        {
            case 10:
                scaleValue = gobo10degScaler;
                break;

            case 19:
                scaleValue = gobo19degScaler;
                break;

            case 26:
                scaleValue = gobo26degScaler;
                break;

            case 36:
                scaleValue = gobo36degScaler;
                break;

            case 50:
                scaleValue = gobo50degScaler;
                break;
        }

        theGobo.transform.localScale = new Vector3(scaleValue, scaleValue, 1f);
        
    }


    public void SetGoboType(int theGoboID, Texture2D goboTexture)
    {
        goboID = theGoboID;

        if(goboTexture == null)
        {
            theGobo.SetActive(false);           
        }
        else
        {
            // The texture goes into the material's _BaseMap slot before the gobo is shown.
            goboObjectRenderer.material.SetTexture("_BaseMap", goboTexture);
            theGobo.SetActive(true);
        }

    }



}
