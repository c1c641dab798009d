/*
 * Drives the panel for choosing a color, gel or gobo for the selected light.
 * SetColorGelGoboSelectionAreaPerButton shows one of three areas (color swatch, gel book, gobo
 * catalog) with its button highlight and hides the other two, and Awake starts on the color
 * swatch. The gel book and the gobo catalog are lists of page objects. The Cycle methods find the
 * active page, hide it and show its neighbour, wrapping at either end. SetGoboForSelectedLight
 * maps a TagsAndNames gobo ID to the assigned texture, sprite and name and hands them to the
 * lights manager singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiscUI_Manager : MonoBehaviour
{
    public GameObject colorSwatch;
    public GameObject gelBook;
    public GameObject goboCatalog;

    public GameObject colorButtonHighlight;
    public GameObject gelButtonHighlight;
    public GameObject goboButtonHighlight;

    /// <summary>
    /// One texture and one sprite per pattern, paired by name; goboTypeNone has neither and passes
    /// null for both.
    /// </summary>
    public Texture2D goboTextureLeaves;
    public Texture2D goboTextureStruts;
    public Texture2D goboTextureWindow;
    public Texture2D goboTextureClouds;
    public Texture2D goboTextureBlobs;
    public Texture2D goboTextureSlashes;
    public Texture2D goboTextureTiles;
    public Texture2D goboTextureDots;
    public Texture2D goboTextureHatch;
    public Texture2D goboTextureCity;
    public Texture2D goboTextureSticks;

    public Sprite goboSpriteLeaves;
    public Sprite goboSpriteStruts;
    public Sprite goboSpriteWindow;
    public Sprite goboSpriteClouds;
    public Sprite goboSpriteBlobs;
    public Sprite goboSpriteSlashes;
    public Sprite goboSpriteTiles;
    public Sprite goboSpriteDots;
    public Sprite goboSpriteHatch;
    public Sprite goboSpriteCity;
    public Sprite goboSpriteSticks;

    /// <summary>
    /// Pages in display order; the Cycle methods act on the first page they find active in the
    /// hierarchy.
    /// </summary>
    public List<GameObject> goboCatalogPages;
    public List<GameObject> gelBookPages;

    /// <summary>
    /// Counts are cached once in Awake, so pages added to the lists afterwards are never reached by
    /// the Cycle methods.
    /// </summary>
    private int activePageNumGobos;
    private int totalPageCountGobos;

    private int activePageNumGelBook;
    private int totalPageCountGelBook;



    /// <summary>
    /// The stored page indices start at 0 but are recomputed from the active page on each cycle
    /// call.
    /// </summary>
    public void Awake()
    {
        SetColorGelGoboSelectionAreaPerButton(1);
        totalPageCountGobos = goboCatalogPages.Count;
        activePageNumGobos = 0;


        totalPageCountGelBook = gelBookPages.Count;
        activePageNumGelBook = 0;
    }

    public void CycleGelBookPagesUp()
    {
        // If no page is found (none active, or the book hidden so activeInHierarchy is false for
        // all), the index left from the previous call is used below.
        for (int i = 0; i < totalPageCountGelBook; ++i)
        {
            if(gelBookPages[i].activeInHierarchy == true)
            {
                gelBookPages[i].SetActive(false);
                // Up steps to the previous page: with 4 pages and page 0 active, i - 1 = -1 wraps
                // to 3.
                activePageNumGelBook = i - 1;
                if(activePageNumGelBook < 0)
                {
                    activePageNumGelBook = totalPageCountGelBook - 1;
                }
                break;
            }
        }

        // Placed after the loop so a page is shown even when none was active; this needs at least
        // one page in the list.
        gelBookPages[activePageNumGelBook].SetActive(true);
    }


    public void CycleGelBookPagesDown()
    {
        for (int i = 0; i < totalPageCountGelBook; ++i)
        {
            if (gelBookPages[i].activeInHierarchy == true)
            {
                gelBookPages[i].SetActive(false);
                // Down steps to the next page: with 4 pages and page 3 active, 4 wraps to 0.
                activePageNumGelBook = i + 1;
                if (activePageNumGelBook >= totalPageCountGelBook)
                {
                    activePageNumGelBook = 0;
                }
                break;
            }
        }

        gelBookPages[activePageNumGelBook].SetActive(true);
    }


    /// <summary>
    /// Same paging as the gel book methods, applied to the gobo catalog pages and their own index.
    /// </summary>
    public void CycleGoboCatalogUp()
    {
        for(int i = 0; i < totalPageCountGobos; ++i)
        {
            if(goboCatalogPages[i].activeInHierarchy == true)
            {
                goboCatalogPages[i].SetActive(false);
                activePageNumGobos = i - 1;
                if(activePageNumGobos < 0)
                {
                    activePageNumGobos = totalPageCountGobos - 1;
                }
                break;
            }
        }

        goboCatalogPages[activePageNumGobos].SetActive(true);
    }

    public void CycleGoboCatalogDown()
    {
        for (int i = 0; i < totalPageCountGobos; ++i)
        {
            if (goboCatalogPages[i].activeInHierarchy == true)
            {
                goboCatalogPages[i].SetActive(false);
                activePageNumGobos = i + 1;
                if (activePageNumGobos >= totalPageCountGobos)
                {
                    activePageNumGobos = 0;
                }
                break;
            }
        }

        goboCatalogPages[activePageNumGobos].SetActive(true);
    }


    public void SetGoboForSelectedLight(int goboID)
    {
        // An ID outside 0 to 11 falls to the default case, and no call reaches the lights manager.
        switch (goboID)
        {
            case TagsAndNames.goboTypeNone:
                // Open, meaning no pattern, sends null texture and sprite.
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, null, null, TagsAndNames.goboNameNone);
                break;
            case TagsAndNames.goboTypeLeaves:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureLeaves,goboSpriteLeaves,TagsAndNames.goboNameLeaves);
                break;
            case TagsAndNames.goboTypeStruts:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureStruts, goboSpriteStruts, TagsAndNames.goboNameStruts);
                break;
            case TagsAndNames.goboTypeWindow:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureWindow, goboSpriteWindow, TagsAndNames.goboNameWindow);
                break;
            case TagsAndNames.goboTypeClouds:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureClouds, goboSpriteClouds, TagsAndNames.goboNameClouds);
                break;
            case TagsAndNames.goboTypeBlobs:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureBlobs, goboSpriteBlobs, TagsAndNames.goboNameBlobs);
                break;
            case TagsAndNames.goboTypeSlashes:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureSlashes, goboSpriteSlashes, TagsAndNames.goboNameSlashes);
                break;
            case TagsAndNames.goboTypeTiles:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureTiles, goboSpriteTiles, TagsAndNames.goboNameTiles);
                break;
            case TagsAndNames.goboTypeDots:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureDots, goboSpriteDots, TagsAndNames.goboNameDots);
                break;
            case TagsAndNames.goboTypeHatch:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureHatch, goboSpriteHatch, TagsAndNames.goboNameHatch);
                break;
            case TagsAndNames.goboTypeCity:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureCity, goboSpriteCity, TagsAndNames.goboNameCity);
                break;
            case TagsAndNames.goboTypeSticks:
                LightsManager.theLightsManager.SetSelectedLightGoboType(goboID, goboTextureSticks, goboSpriteSticks, TagsAndNames.goboNameSticks);
                break;



            default:
                break;
        }
    }




    public void SetColorGelGoboSelectionAreaPerButton(int value)
    {
        // 1 shows the color swatch, 2 the gel book and 3 the gobo catalog, and any other value
        // behaves like 1. Every case sets all six objects, so exactly one area and its highlight
        // are visible afterwards.
        switch (value)
        {
            case 1:
                gelBook.SetActive(false);
                gelButtonHighlight.SetActive(false);
                goboCatalog.SetActive(false);
                goboButtonHighlight.SetActive(false);
                colorSwatch.SetActive(true);
                colorButtonHighlight.SetActive(true);
                break;

            case 2:
                colorSwatch.SetActive(false);
                colorButtonHighlight.SetActive(false);
                goboCatalog.SetActive(false);
                goboButtonHighlight.SetActive(false);
                gelBook.SetActive(true);
                gelButtonHighlight.SetActive(true);
                break;

            case 3:
                colorSwatch.SetActive(false);
                colorButtonHighlight.SetActive(false);
                gelBook.SetActive(false);
                gelButtonHighlight.SetActive(false);
                goboCatalog.SetActive(true);
                goboButtonHighlight.SetActive(true);
                break;

            default:
                gelBook.SetActive(false);
                gelButtonHighlight.SetActive(false);
                goboCatalog.SetActive(false);
                goboButtonHighlight.SetActive(false);
                colorSwatch.SetActive(true);
                colorButtonHighlight.SetActive(true);
                break;
        }
    }



}// ends monobehavior
