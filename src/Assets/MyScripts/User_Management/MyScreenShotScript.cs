/*
 * Captures what the main camera shows, encodes it as PNG and writes it under a TempImages folder
 * in persistentDataPath. It then asks the operating system to open the saved file. The file name
 * is held in a field, so it must be created before any path is built from it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;


public class MyScreenShotScript : MonoBehaviour
{
    public Camera mainCam;
    public Texture2D screenShotImage;
    private string saveLocationPath;
    private string customFileName;
    private string customfileNameWithPath;
    private string customFolder = "TempImages";



    private void Awake()
    {
        saveLocationPath = Path.Combine(Application.persistentDataPath, customFolder);
        CheckForAndCreateSaveDirectory();

    }


    public void TakeScreenShot()
    {
        // Stopping running coroutines first means a repeated request restarts the capture instead
        // of running two at once.
        StopAllCoroutines();
        StartCoroutine(BeginScreenShot());

    }   

    public IEnumerator BeginScreenShot()
    {
        // ReadPixels reads what has been rendered, so the capture waits until drawing for the
        // frame is done.
        yield return new WaitForEndOfFrame();
        int screenWidth = mainCam.pixelWidth;
        int screenHeight = mainCam.pixelHeight;

        screenShotImage = new Texture2D(screenWidth, screenHeight, TextureFormat.RGB24, false);
        screenShotImage.ReadPixels(mainCam.pixelRect, 0, 0, false);
        screenShotImage.Apply();

        var screenShotData = screenShotImage.EncodeToPNG();

        CheckForAndCreateSaveDirectory();
        // The name is made before the file is saved and opened, because both steps build the path
        // from customFileName.
        CreateCustomFileName();
        SaveScreenShotImage(screenShotData);
        OpenScreenShotImage();
        
    } //ends Screen Shot Coroutine

    public void CheckForAndCreateSaveDirectory()
    {
        if(Directory.Exists(saveLocationPath) == false)
        {
            Directory.CreateDirectory(saveLocationPath);
        }
    }


    public void OpenSaveDirectory()
    {
        CheckForAndCreateSaveDirectory();
        if(Directory.Exists(saveLocationPath) == true)
        {
            System.Diagnostics.Process.Start(saveLocationPath);
        }
    }



    public void CreateCustomFileName()
    {
        // Unity's integer Range excludes the maximum, so the value runs from 1 to 99999999. With
        // Time.time appended, 4821 and 12.5 give MyAwesomeLights482112.5.jpg.
        int randomValue = Random.Range(1, 100000000);
        string randomStringValue = randomValue.ToString();

        customFileName = "MyAwesomeLights" + randomStringValue + Time.time.ToString() + ".jpg";

    }

    public string GetSaveLocationPath()
    {   
        customfileNameWithPath =  Path.Combine(saveLocationPath, customFileName);
        return customfileNameWithPath;
    }


    public void SaveScreenShotImage(byte[] data)
    {
        using (var file = File.Create(GetSaveLocationPath()))
            file.Write(data, 0, data.Length);
    }


    public void OpenScreenShotImage()
    {        
        string imageLocationWithName = GetSaveLocationPath();

        if (File.Exists(imageLocationWithName) == true)
        {
            System.Diagnostics.Process.Start(imageLocationWithName);
        }
    }








}
