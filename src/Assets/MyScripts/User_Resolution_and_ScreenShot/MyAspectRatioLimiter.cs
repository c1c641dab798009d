/*
 * Keeps the windowed player at a 16:10 shape. Each frame it compares Screen.width with the width
 * last recorded, and on a change it resizes the window to width × 10 / 16 in height. The previous
 * fields hold the size last applied. Height-only changes are flagged but cause no resize. The
 * Smaller and Larger methods step the stored size by 8 × 5 pixels.
 */
using UnityEngine;


public class MyAspectRatioLimiter : MonoBehaviour
{

    public int currentFrameWidth;
    public int currentFrameHeight;

    public int previousFrameWidth;
    public int previousFrameHeight;

    public int newWidth;
    public int newHeight;


    public bool hasWidthChanged;
    public bool hasHeightChanged;

   

    /// <summary>
    /// 8:5 equals 16:10, so these steps keep the ratio of a size that already has it.
    /// </summary>
    int widthRatioLock = 8;
    int heightRatioLock = 5; 

    private void Start()
    {

        currentFrameWidth = Screen.width;
        currentFrameHeight = Screen.height;

        previousFrameWidth = Screen.width;
        previousFrameHeight = Screen.height;

    }



    private void Update()
    {
        hasWidthChanged = false;
        hasHeightChanged = false;
        

        if (previousFrameWidth != Screen.width)
        {
            hasWidthChanged = true;
        }

        if(previousFrameHeight != Screen.height)
        {
            hasHeightChanged = true;
        }


        // Only a width change triggers resizing, since height is derived from width.
        if (hasWidthChanged == true)
        {
            hasHeightChanged = false;
            SetWindowResV2();
           
        }

               
    }



    public void SetWindowResV2()
    {
        // A width of 1280 gives 1280 / 16 × 10 = 800.
        int widthBasedHeight = Mathf.RoundToInt(((Screen.width / 16f) * 10f));
        Screen.SetResolution(Screen.width, widthBasedHeight, false);
        // Stores the requested size so the next Update compares against it rather than the old
        // size.
        previousFrameHeight = widthBasedHeight;
        previousFrameWidth = Screen.width;
    }



    public void SetWindowResToSmaller()
    {
        newWidth = previousFrameWidth - widthRatioLock;
        newHeight = previousFrameHeight - heightRatioLock;
        previousFrameWidth = newWidth;
        previousFrameHeight = newHeight;
        Screen.SetResolution(newWidth, newHeight, false);
    }

    public void SetWindowResToLarger()
    {
        newWidth = previousFrameWidth + widthRatioLock;
        newHeight = previousFrameHeight + heightRatioLock;
        previousFrameWidth = newWidth;
        previousFrameHeight = newHeight;
        Screen.SetResolution(newWidth, newHeight, false);


    }

}//ends monobehavior
