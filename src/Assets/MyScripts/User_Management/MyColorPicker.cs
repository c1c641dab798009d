/*
 * Picks a color from the texture of a UI swatch image where it is clicked and hands it to the
 * lights manager as the custom color for both the selected light and the cyc. Start records how
 * many texture pixels lie under one unit of the rect, and OnPointerDown uses those ratios to turn
 * a click into a texel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MyColorPicker : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IDragHandler
{
    public Color colorValuePickedFromSwatch = Color.white;



    public Image swatchImage;
    private RectTransform rectT;

    public float swatchWidth;
    public float swatchHeight;
    public float swatchOffsetValueWidth;
    public float swatchOffsetValueHeight;





   

    private void Start()
    {
        swatchImage = GetComponent<Image>();
        rectT = GetComponent<RectTransform>();
        swatchWidth = swatchImage.sprite.texture.width;
        swatchHeight = swatchImage.sprite.texture.height;

        // Texture pixels per rect unit. For example, a 512-pixel-wide texture in a 256-wide rect
        // gives 2. These are computed once, so they reflect the rect size at Start.
        swatchOffsetValueWidth = swatchWidth / rectT.rect.width;
        swatchOffsetValueHeight = swatchHeight / rectT.rect.height;




    }





    public void OnDrag(PointerEventData data)
    {
    }





    public void OnPointerEnter(PointerEventData data)
    {
    }








    public void OnPointerDown(PointerEventData data)
    {
        Vector2 mousePos = data.position;
        int posX = Mathf.FloorToInt(mousePos.x);
        int posY = Mathf.FloorToInt(mousePos.y);

        Camera screenCam = data.enterEventCamera;

        Vector2 mousePosOnImage;

        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectT, mousePos, screenCam, out mousePosOnImage);



        float localPosX = mousePosOnImage.x;
        float localPosY = mousePosOnImage.y;

        // Local coordinates are measured from the pivot, so adding half the size puts the origin
        // at the lower-left corner when the pivot is centered. For example, x of -28 in a 256-wide
        // rect becomes 100, and times 2 that is texel 200.
        localPosX += rectT.rect.width / 2;
        localPosY += rectT.rect.height / 2;

        localPosX *= swatchOffsetValueWidth;
        localPosY *= swatchOffsetValueHeight;

        int swatchTexturePixelX = Mathf.FloorToInt(localPosX);
        int swatchTexturePixelY = Mathf.FloorToInt(localPosY);

        // A click that maps to column or row zero or below picks nothing.
        if(swatchTexturePixelX > 0 && swatchTexturePixelY > 0)
        {
            colorValuePickedFromSwatch = swatchImage.sprite.texture.GetPixel(swatchTexturePixelX, swatchTexturePixelY);
                       
            LightsManager.theLightsManager.SetSelectedLightColorValue(colorValuePickedFromSwatch, TagsAndNames.colorNameCustom);
            LightsManager.theLightsManager.SetCycColor(colorValuePickedFromSwatch, TagsAndNames.colorNameCustom);
        }

    } // ends On POinter Down



}// ends monobehavior
