/*
 * Drives the top and bottom colours of a material on this object's renderer. Awake reads the
 * material's current colours. Each colour setter then stores a colour and name, copies the colour
 * into the emission field and reapplies the stored intensity, which ranges from 0 to 100. Because
 * of that, a colour change keeps the current intensity.
 */
using UnityEngine;

public class Cyc_Behaviour : MonoBehaviour
{
    public Renderer cycRenderer;
    public Color currentTopColor;
    public string currentTopColorName;
    public Color currentBottomColor;
    public string currentBottomColorName;
    public Color currentTopEmissionColor;
    public Color currentBottomEmissionColor;
    public Color currentBaseColor;
    public float intensityCycTop;
    public float intensityCycBottom;
    public float normalizedValue;

    /// <summary>
    /// Shader property names used by every GetColor and SetColor call on this renderer's material.
    /// </summary>
    string topColorRef = "Color_8CADF25A";
    string bottomColorRef = "Color_2FCDC318";
    string topColorEmissionRef = "Color_B1B011E9";
    string bottomColorEmissionRef = "Color_C07D47BB";
    string baseColorRef = "Color_158A791";

    void Awake()
    {
        cycRenderer = GetComponent<Renderer>();
        // Reading cycRenderer.material gives this renderer its own material instance, so the later
        // SetColor calls affect only this object.
        currentTopColor = cycRenderer.material.GetColor(topColorRef);
        currentBottomColor = cycRenderer.material.GetColor(bottomColorRef);
        currentTopEmissionColor = cycRenderer.material.GetColor(topColorEmissionRef);
        currentBottomEmissionColor = cycRenderer.material.GetColor(bottomColorEmissionRef);
        currentBaseColor = cycRenderer.material.GetColor(baseColorRef);
        intensityCycTop = 50;
        intensityCycBottom = 50;
        // Reapplies the colours just read at intensity 50. On start, each emission is therefore
        // half of its colour, and each visible colour sits halfway between the base colour and the
        // chosen colour.
        SetColorForCycTop(currentTopColor, TagsAndNames.colorNameCustom);
        SetColorForCycBottom(currentBottomColor, TagsAndNames.colorNameCustom);
    }

    public float GetNormalizedValue(float value)
    {
        // Scales a 0 to 100 value to 0..1 and clamps it: 50 gives 0.5, 150 gives 1 and -10 gives
        // 0. The result is also stored in normalizedValue.
        normalizedValue = Mathf.Clamp01(value * 0.01f);
        return normalizedValue;
    }

    public void SetColorForCycTop (Color topColor, string colorName)
    {
        currentTopColor = topColor;
        currentTopColorName = colorName;

        currentTopEmissionColor = currentTopColor;
        SetIntensityForCycTop(intensityCycTop);
    }

    public void SetColorForCycBottom(Color bottomColor, string colorName)
    {
        currentBottomColor = bottomColor;
        currentBottomColorName = colorName;

        currentBottomEmissionColor = currentBottomColor;
        SetIntensityForCycBottom(intensityCycBottom);
    }

    //This is a 0 to 100 value
    public void SetIntensityForCycTop(float value)
    {
        intensityCycTop = value;

        // At intensity 0 the emission is black and the visible colour equals currentBaseColor. At
        // 100 both reach the chosen colour. At 25 both are a quarter of the way from their start
        // values.
        Color emissionColor = Color.Lerp(Color.black, currentTopEmissionColor, GetNormalizedValue(intensityCycTop));
        Color emissionMappingColor = Color.Lerp(currentBaseColor, currentTopColor, GetNormalizedValue(intensityCycTop));

        cycRenderer.material.SetColor(topColorEmissionRef, emissionColor);
        cycRenderer.material.SetColor(topColorRef, emissionMappingColor);
    }

    public void SetIntensityForCycBottom(float value)
    {
        intensityCycBottom = value;

        // Same mapping as the top half, using the bottom colour and the bottom property names.
        Color emissionColor = Color.Lerp(Color.black, currentBottomEmissionColor, GetNormalizedValue(intensityCycBottom));
        Color emissionMappingColor = Color.Lerp(currentBaseColor, currentBottomColor, GetNormalizedValue(intensityCycBottom));

        cycRenderer.material.SetColor(bottomColorEmissionRef, emissionColor);
        cycRenderer.material.SetColor(bottomColorRef, emissionMappingColor);
    }
}
