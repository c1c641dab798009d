/*
 * Passes this swatch's image color and label text to the static LightsManager instance twice:
 * first to the selected-light setter, then to the cyc setter.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GelSwatchScript : MonoBehaviour
{
    public TMP_Text gelNameText;
    public Image gelColorSwatchImage;

    public void SendGelColorAndNameToLightManager()
    {
        LightsManager.theLightsManager.SetSelectedLightColorValue(gelColorSwatchImage.color, gelNameText.text);
        LightsManager.theLightsManager.SetCycColor(gelColorSwatchImage.color, gelNameText.text);
    }
}
