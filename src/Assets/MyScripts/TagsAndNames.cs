/*
 * Shared constants used across the project: string identifiers for stage pieces and trusses,
 * display labels for light and cyc selections, integer IDs for mounting positions, and paired
 * integer IDs and display names for gobo patterns. MiscUI_Manager.SetGoboForSelectedLight uses the
 * gobo IDs as switch case labels and passes the matching name on to the lights manager, so each ID
 * must stay a unique compile-time constant.
 */
using UnityEngine;

public class TagsAndNames
{
    public const string source4 = "Source4";
    public const string truss = "Truss";
    public const string floor = "Floor";
    public const string wall = "Wall";
    public const string cyc = "Cyc";
    public const string scenicElement = "ScenicElement";
    public const string trussSL = "Truss_SL";
    public const string trussSR = "Truss_SR";
    public const string trussOverHead = "Truss_OverHead";


    /// <summary>
    /// Shown when no light is selected; the light labels below use rich-text sup tags so the o is
    /// drawn raised as a degree mark.
    /// </summary>
    public const string noLightsSelectedText = "- - -";
    public const string light10degText = "Light 10<sup>o</sup>";
    public const string light19degText = "Light 19<sup>o</sup>";
    public const string light26degText = "Light 26<sup>o</sup>";
    public const string light36degText = "Light 36<sup>o</sup>";
    public const string light50degText = "Light 50<sup>o</sup>";
    public const string cycTopText = "Cyc Top";
    public const string cycBottomText = "Cyc Bottom";

    /// <summary>
    /// Position IDs start at 1; no position constant here uses 0.
    /// </summary>
    public const int trussSLposID = 1;
    public const int trussSRposID = 2;
    public const int overheadposID = 3;
    public const int floorPosID = 4;

    /// <summary>
    /// Gobo IDs run from 0 to 11, with 0 meaning no pattern; MiscUI_Manager ignores any value
    /// outside this range.
    /// </summary>
    public const int goboTypeNone = 0;
    public const int goboTypeLeaves = 1;
    public const int goboTypeStruts = 2;
    public const int goboTypeWindow = 3;
    public const int goboTypeClouds = 4;
    public const int goboTypeBlobs = 5;
    public const int goboTypeSlashes = 6;
    public const int goboTypeTiles = 7;
    public const int goboTypeDots = 8;
    public const int goboTypeHatch = 9;
    public const int goboTypeCity = 10;
    public const int goboTypeSticks = 11;



    /// <summary>
    /// Display name for each gobo ID above, passed along with the ID when a gobo is applied.
    /// </summary>
    public const string goboNameNone = "(Open)";
    public const string goboNameLeaves = "(Leaves)";
    public const string goboNameStruts = "(Struts)";
    public const string goboNameWindow = "(Window)";
    public const string goboNameClouds = "(Clouds)";
    public const string goboNameBlobs = "(Blobs)";
    public const string goboNameSlashes = "(Slashes)";
    public const string goboNameTiles = "(Tiles)";
    public const string goboNameDots = "(Dots)";
    public const string goboNameHatch = "(Hatch)";
    public const string goboNameCity = "(City)";
    public const string goboNameSticks = "(Sticks)";

    public const string colorNameNone = "(N/C)";
    public const string colorNameCustom = "(Custom)";




}
