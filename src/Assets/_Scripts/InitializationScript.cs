/*
 * On Awake, picks a windowed resolution from the current screen width: 1280x800 when it exceeds
 * 1900 pixels, otherwise 960x600.
 */
using UnityEngine;

public class InitializationScript : MonoBehaviour
{
    private void Awake()
    {
        CheckAndSetInitialScreenResolution();
    }

    void CheckAndSetInitialScreenResolution()
    {
        // A 1920-wide display gets 1280x800, while a width of exactly 1900 gets 960x600.
        if (Screen.currentResolution.width > 1900)
        {
            Screen.SetResolution(1280, 800, false);
        }
        else
        {
            Screen.SetResolution(960, 600, false);
        }
    }
}
