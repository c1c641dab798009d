/*
 * Opens and closes the menu by toggling two blocker objects as a pair, switches among three
 * windowed resolutions, and opens the studio website.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    string weltedorWebsite = "https://www.studio-site.example/";

    public GameObject cameraBlockerMain;
    public GameObject canvasBlockerForMenu;

    public void ActivateMenu()
    {
        canvasBlockerForMenu.SetActive(true);
        cameraBlockerMain.SetActive(true);
    }

    public void CloseMenu()
    {
        canvasBlockerForMenu.SetActive(false);
        cameraBlockerMain.SetActive(false);
    }

    /// <summary>
    /// Small and medium repeat InitializationScript's startup sizes, and all three sizes keep a
    /// 16:10 ratio.
    /// </summary>
    public void SetScreenResSmall()
    {
        Screen.SetResolution(960, 600, false);
    }

    public void SetScreenResMedium()
    {
        Screen.SetResolution(1280, 800, false);
    }

    public void SetScreenResLarge()
    {
        Screen.SetResolution(1600, 1000, false);
    }

    public void AccessWebsite()
    {
        Application.OpenURL(weltedorWebsite);
    }
}
