// The stage scene and the Source4 prefab, built in code as Unity's scene and prefab hold them (art as blank
// placeholders), and Unity's part in play: loading the scene, one frame after each of the user's events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VLB;

/// <summary>
/// BuildScene makes every object and wires the fields without running any component code; Load
/// starts the scene, and Handle runs one frame per event. The public fields are what
/// Program.Describe reads.
/// </summary>
public class Stage
{
    public List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// Maps each name given to Make to the object last made with it, so a repeated name would hide
    /// the earlier object from Find. Prefab parts made by Part are not entered.
    /// </summary>
    public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public GameObject source4;
    public Camera mainCamera;
    public LightsManager lightsManager;
    public MiscUI_Manager miscUIManager;
    public User_InputManager inputManager;
    public ScenicElementsManager scenicElementsManager;
    public Cyc_Behaviour cyc;
    public Slider sliderIntensitySelected;
    public Slider sliderIntensityAmbient;
    public Slider sliderBeamEdge;

    /// <summary>
    /// Each name must match public fields goboTexture&lt;name&gt; and goboSprite&lt;name&gt; on
    /// MiscUI_Manager. GetField gives null for a missing one, and SetValue on that null throws
    /// during BuildScene.
    /// </summary>
    static readonly string[] goboNames = { "Leaves", "Struts", "Window", "Clouds", "Blobs", "Slashes", "Tiles", "Dots", "Hatch", "City", "Sticks" };
    static readonly string[] scenicElementNames = { "Midnight", "Venus", "Cube", "Piano", "Band", "Stool" };
    /// <summary>
    /// One inner array per gel book page. A gel's object is named from the text before the first
    /// space, so L106 Primary Red becomes Gel_L106.
    /// </summary>
    static readonly (string name, Color color)[][] gelPages =
    {
        new[] { ("L106 Primary Red", new Color(0.90f, 0.05f, 0.10f)), ("L139 Primary Green", new Color(0.05f, 0.60f, 0.10f)), ("L079 Just Blue", new Color(0.10f, 0.30f, 0.95f)) },
        new[] { ("R02 Bastard Amber", new Color(1.00f, 0.75f, 0.55f)), ("L201 Full C.T. Blue", new Color(0.60f, 0.75f, 1.00f)), ("R27 Medium Red", new Color(0.75f, 0.00f, 0.05f)) },
    };

    /// <summary>
    /// Only builds: Load must follow before any event, as Main does.
    /// </summary>
    public static Stage Build()
    {
        var stage = new Stage();
        stage.BuildScene();
        return stage;
    }

    // Awake, OnEnable and Start, as at scene load.
    public void Load()
    {
        // Only parentless objects from Make are passed, in creation order; the Source4 prefab is
        // not among them.
        PlayerLoop.Load(roots.ToArray());
    }

    /// <summary>
    /// A new GameObject is not in the scene, so SetActive here only sets the flag: it calls
    /// PlayerLoop only once isInScene is set. Parenting comes first, so later world-position writes
    /// are stored relative to the parent.
    /// </summary>
    GameObject Make(string name, GameObject parent = null, bool isActive = true)
    {
        var made = new GameObject(name);
        if (parent == null)
        {
            roots.Add(made);
        }
        else
        {
            made.transform.SetParent(parent.transform);
        }
        made.SetActive(isActive);
        objects[name] = made;
        return made;
    }

    /// <summary>
    /// The position is a world one, and the collider size is the full extent. The floor, 0.1 thick
    /// and centred at y -0.05, has its top at y 0; the walls, 0.2 thick at x ±10.1, meet its edges
    /// at x ±10.
    /// </summary>
    static GameObject Solid(GameObject made, string tag, Vector3 position, Vector3 size)
    {
        made.tag = tag;
        made.transform.position = position;
        made.AddComponent<BoxCollider>().size = size;
        return made;
    }

    static T Add<T>(GameObject to) where T : Component, new() => to.AddComponent<T>();

    static Renderer Paint(GameObject to, Material material)
    {
        Renderer renderer = to.AddComponent<Renderer>();
        renderer.sharedMaterial = material;
        return renderer;
    }

    static Material Blank(string name) => new Material { name = name };

    static Texture2D Placeholder(string name) => new Texture2D(64, 64) { name = name };

    static Sprite SpriteOf(Texture2D texture) => Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));

    TMP_Text Text(string name, GameObject parent, string text = "")
    {
        TMP_Text made = Add<TMP_Text>(Make(name, parent));
        made.text = text;
        return made;
    }

    /// <summary>
    /// The value onValueChanged passes is dropped, and the handler is called with no argument.
    /// </summary>
    Slider MakeSlider(string name, GameObject parent, float maxValue, Action onValueChanged)
    {
        Slider slider = Add<Slider>(Make(name, parent));
        slider.maxValue = maxValue;
        slider.onValueChanged.AddListener(value => onValueChanged());
        return slider;
    }

    void BuildScene()
    {
        GameObject window = Make("Window");
        Add<InitializationScript>(window);
        Add<MyAspectRatioLimiter>(window);
        Add<EventSystem>(Make("EventSystem"));

        // The stage: the camera looks from the house at the stage, the trusses and floor in view.
        GameObject cameraObject = Make("Main Camera");
        // From (0, 4, -12) towards (0, 3, 5) the direction is (0, -1, 17), a downward pitch of
        // about 3.4 degrees.
        cameraObject.transform.position = new Vector3(0f, 4f, -12f);
        cameraObject.transform.LookAt(new Vector3(0f, 3f, 5f));
        mainCamera = Add<Camera>(cameraObject);
        Solid(Make("Floor"), TagsAndNames.floor, new Vector3(0f, -0.05f, 5f), new Vector3(20f, 0.1f, 14f));
        Solid(Make("Wall_SL"), TagsAndNames.wall, new Vector3(10.1f, 5f, 5f), new Vector3(0.2f, 10f, 14f));
        Solid(Make("Wall_SR"), TagsAndNames.wall, new Vector3(-10.1f, 5f, 5f), new Vector3(0.2f, 10f, 14f));
        Solid(Make("Truss_SL"), TagsAndNames.trussSL, new Vector3(6.5f, 5f, 4f), new Vector3(0.6f, 0.6f, 8f));
        Solid(Make("Truss_SR"), TagsAndNames.trussSR, new Vector3(-6.5f, 5f, 4f), new Vector3(0.6f, 0.6f, 8f));
        Solid(Make("Truss_OverHead"), TagsAndNames.trussOverHead, new Vector3(0f, 7f, 2f), new Vector3(14f, 0.6f, 0.6f));
        GameObject cycObject = Solid(Make("Cyc"), TagsAndNames.cyc, new Vector3(0f, 5f, 12.5f), new Vector3(20f, 10f, 0.2f));
        Material cycMaterial = Blank("Cyc");
        cycMaterial.SetColor("Color_8CADF25A", new Color(0.2f, 0.3f, 0.8f));
        cycMaterial.SetColor("Color_2FCDC318", new Color(0.8f, 0.3f, 0.2f));
        cycMaterial.SetColor("Color_B1B011E9", new Color(0.2f, 0.3f, 0.8f));
        cycMaterial.SetColor("Color_C07D47BB", new Color(0.8f, 0.3f, 0.2f));
        cycMaterial.SetColor("Color_158A791", new Color(0.8f, 0.8f, 0.8f));
        Paint(cycObject, cycMaterial);
        cyc = Add<Cyc_Behaviour>(cycObject);
        Light ambientLight = Add<Light>(Make("Ambient Light"));
        ambientLight.intensity = 1f;

        GameObject scenicElements = Make("ScenicElements");
        scenicElementsManager = Add<ScenicElementsManager>(scenicElements);
        // Each element is a 2-unit box at (0, 1, 5) resting on the floor top. All share that spot,
        // and only the first starts active, through i == 0. mainModels keeps the order of
        // scenicElementNames.
        scenicElementsManager.mainModels = scenicElementNames
            .Select((name, i) => Solid(Make(name, scenicElements, i == 0), TagsAndNames.scenicElement, new Vector3(0f, 1f, 5f), new Vector3(2f, 2f, 2f)))
            .ToList();
        // No rotation is set, so the model camera faces +z, towards the elements 3.85 units ahead.
        scenicElementsManager.modelCam = Add<Camera>(Make("Model Camera"));
        scenicElementsManager.modelCam.transform.position = new Vector3(0f, 1.82f, 1.15f);

        BuildSource4();

        // The UI: a screen-space canvas.
        GameObject canvas = Make("Canvas");
        GameObject lightsObject = Make("LightsManager");
        lightsManager = Add<LightsManager>(lightsObject);
        // This object's components are, in order, Transform, LightsManager and MiscUI_Manager.
        // Send tries them in that order, so a method both managers have reaches LightsManager.
        miscUIManager = Add<MiscUI_Manager>(lightsObject);
        lightsManager.source4 = source4;
        lightsManager.ambientLight = ambientLight;
        lightsManager.cyc = cycObject;
        lightsManager.cycTopSelectionObj = Make("CycTopSelection", cycObject, false);
        lightsManager.cycBottomSelectionObj = Make("CycBottomSelection", cycObject, false);
        // The maxima are 100, 2 and 50; Describe prints each value against its maximum.
        sliderIntensitySelected = lightsManager.sliderIntensitySelected = MakeSlider("IntensitySlider", canvas, 100f, lightsManager.SetSelectedLightIntensityValue);
        sliderIntensityAmbient = lightsManager.sliderIntensityAmbient = MakeSlider("AmbientSlider", canvas, 2f, lightsManager.SetAmbientLightIntensityValue);
        sliderBeamEdge = lightsManager.sliderBeamEdge = MakeSlider("BeamEdgeSlider", canvas, 50f, lightsManager.SetSelectedLightBeamEdge);
        lightsManager.highlightBeamSize10deg = Make("Beam10Highlight", canvas, false);
        lightsManager.highlightBeamSize19deg = Make("Beam19Highlight", canvas, false);
        lightsManager.highlightBeamSize26deg = Make("Beam26Highlight", canvas, false);
        lightsManager.highlightBeamSize36deg = Make("Beam36Highlight", canvas, false);
        lightsManager.highlightBeamSize50deg = Make("Beam50Highlight", canvas, false);
        lightsManager.selectedLightText = Text("SelectedLightText", canvas);
        lightsManager.gelImageParentUI = Make("GelImageParent", canvas);
        lightsManager.gelImageMainSelectionArea = Add<Image>(Make("GelImage", lightsManager.gelImageParentUI));
        lightsManager.colorNameTextUI = Text("ColorNameText", lightsManager.gelImageParentUI);
        lightsManager.cycImageUI = Make("CycImage", canvas, false);
        Add<Image>(lightsManager.cycImageUI);
        lightsManager.cycColorNameText = Text("CycColorNameText", lightsManager.cycImageUI);
        lightsManager.goboSelectedParentUI = Make("GoboSelected", canvas);
        // At start the in-use gobo panel is hidden and GoboNone shown, so Describe reports the
        // gobo as open. The cyc panel and all five beam highlights also start hidden.
        lightsManager.goboTypeInUseUI = Make("GoboInUse", lightsManager.goboSelectedParentUI, false);
        lightsManager.goboSelectedImageUI = Add<Image>(Make("GoboImage", lightsManager.goboTypeInUseUI));
        lightsManager.goboTypeNoneUI = Make("GoboNone", lightsManager.goboSelectedParentUI);
        lightsManager.goboSelectedNameText = Text("GoboNameText", lightsManager.goboSelectedParentUI);

        // The colour swatch, the gel book and the gobo catalogue, with their tab highlights.
        GameObject swatch = Make("ColorSwatch", canvas);
        // The RectTransform replaces the plain Transform and keeps its parent and children. With
        // the rect starting at (-100, -100) and sized 200, the swatch spans (1030, 50) to (1230,
        // 250) around its position.
        RectTransform swatchRect = Add<RectTransform>(swatch);
        swatchRect.position = new Vector3(1130f, 150f, 0f);
        swatchRect.rect = new Rect(-100f, -100f, 200f, 200f);
        var swatchTexture = new Texture2D(256, 256) { name = "Swatch" };
        for (int y = 0; y < 256; y++)
        {
            for (int x = 0; x < 256; x++)
            {
                // Red rises with x, green with y, and blue falls with x: pixel (255, 0) is (1, 0,
                // 0), (0, 255) is (0, 1, 1) and (0, 0) is (0, 0, 1).
                swatchTexture.SetPixel(x, y, new Color(x / 255f, y / 255f, 1f - x / 255f));
            }
        }
        Add<Image>(swatch).sprite = SpriteOf(swatchTexture);
        Add<MyColorPicker>(swatch);
        miscUIManager.colorSwatch = swatch;
        // The colour tab starts current: its highlight and the swatch are active, while the other
        // highlights, the gel book and the gobo catalogue are inactive.
        miscUIManager.colorButtonHighlight = Make("ColorTabHighlight", canvas);
        miscUIManager.gelButtonHighlight = Make("GelTabHighlight", canvas, false);
        miscUIManager.goboButtonHighlight = Make("GoboTabHighlight", canvas, false);
        miscUIManager.gelBook = Make("GelBook", canvas, false);
        miscUIManager.gelBookPages = new List<GameObject>();
        for (int page = 0; page < gelPages.Length; page++)
        {
            GameObject pageObject = Make("GelPage" + (page + 1), miscUIManager.gelBook, page == 0);
            miscUIManager.gelBookPages.Add(pageObject);
            foreach ((string gelName, Color gelColor) in gelPages[page])
            {
                GameObject gel = Make("Gel_" + gelName.Split(' ')[0], pageObject);
                GelSwatchScript gelScript = Add<GelSwatchScript>(gel);
                gelScript.gelColorSwatchImage = Add<Image>(gel);
                gelScript.gelColorSwatchImage.color = gelColor;
                gelScript.gelNameText = Add<TMP_Text>(gel);
                gelScript.gelNameText.text = gelName;
            }
        }
        miscUIManager.goboCatalog = Make("GoboCatalog", canvas, false);
        miscUIManager.goboCatalogPages = new List<GameObject> { Make("GoboPage1", miscUIManager.goboCatalog), Make("GoboPage2", miscUIManager.goboCatalog, false) };
        foreach (string goboName in goboNames)
        {
            Texture2D texture = Placeholder(goboName);
            // Fills in the texture and a whole-texture sprite for each name, by the field pattern
            // noted at goboNames.
            typeof(MiscUI_Manager).GetField("goboTexture" + goboName).SetValue(miscUIManager, texture);
            typeof(MiscUI_Manager).GetField("goboSprite" + goboName).SetValue(miscUIManager, SpriteOf(texture));
        }

        // The buttons that do more than a call, and the menu with its blockers.
        GameObject inputObject = Make("InputManager");
        inputManager = Add<User_InputManager>(inputObject);
        inputManager.mainCam = mainCamera;
        GameObject addLightButton = Make("AddLightButton", canvas);
        // This button has a click listener calling AddNewLightToStage and a handler pointing at
        // the same input manager. The screen-shot button below gets only its handler, no Button.
        Add<Button>(addLightButton).onClick.AddListener(inputManager.AddNewLightToStage);
        Add<MyAddLightButtonHandler>(addLightButton).userInputManagerScript = inputManager;
        GameObject hazeButton = Make("HazeButton", canvas);
        Add<Button>(hazeButton).onClick.AddListener(lightsManager.SetHazeForAllLights);
        Add<MyHazeButtonHandler>(hazeButton);
        MyScreenShotScript screenShot = Add<MyScreenShotScript>(Make("ScreenShot"));
        screenShot.mainCam = mainCamera;
        Add<MyButtonPressHandler>(Make("ScreenShotButton", canvas)).screenShotScript = screenShot;
        MenuManager menu = Add<MenuManager>(Make("Menu"));
        menu.canvasBlockerForMenu = Make("CanvasBlockerForMenu", canvas, false);
        // Placed through the world-position setter under the camera, so its local position is the
        // one-unit offset turned into the camera's frame, about (0, 0.06, 1.00). Both blockers
        // start inactive, so Describe shows the menu as closed.
        menu.cameraBlockerMain = Solid(Make("CameraBlockerMain", cameraObject, false), "Untagged", new Vector3(0f, 4f, -11f), new Vector3(30f, 20f, 0.1f));
    }

    // The Source4 prefab: kept out of the scene, copied by LightsManager.
    void BuildSource4()
    {
        // Unlike Make, Part adds nothing to roots or objects, so Load does not start the prefab
        // and event lines cannot name its parts.
        GameObject Part(string name, GameObject parent)
        {
            var part = new GameObject(name);
            part.transform.SetParent(parent?.transform);
            return part;
        }

        source4 = Part("Source4", null);
        Source4_Behaviour fixture = Add<Source4_Behaviour>(source4);
        fixture.mainMaterial = Blank("Source4_Main");
        fixture.highLightedMaterial = Blank("Source4_Highlighted");
        GameObject trunionArm = Part("TrunionArm", source4);
        // The parent sits at the origin unrotated, so the world position Solid sets is also the
        // local one.
        GameObject lampAndBody = Solid(Part("LampAndBody", source4), TagsAndNames.source4, new Vector3(), new Vector3(0.5f, 0.5f, 0.8f));
        GameObject body = Part("Body", lampAndBody);
        GameObject lightObject = Part("Light", lampAndBody);
        Add<Light>(lightObject);
        // Describe reaches this beam through theLight.GetComponent and reports its enabled flag as
        // haze.
        Add<VolumetricLightBeam>(lightObject);
        GameObject gel = Part("Gel", lampAndBody);
        GameObject gobo = Part("Gobo", lampAndBody);
        GameObject floorBase = Part("FloorBase", source4);
        floorBase.SetActive(false);
        // Arm, body and floor base share the one mainMaterial object; gel and gobo get materials
        // of their own.
        Paint(trunionArm, fixture.mainMaterial);
        Paint(body, fixture.mainMaterial);
        Paint(floorBase, fixture.mainMaterial);
        Paint(gel, Blank("Gel"));
        Paint(gobo, Blank("Gobo"));
        fixture.lightObj = lightObject.transform;
        fixture.lampAndBodyObj = lampAndBody.transform;
        fixture.trunionArm = trunionArm.transform;
        fixture.trunionArmTransform = trunionArm.transform;
        fixture.source4BodyTransform = body.transform;
        fixture.floorBase = floorBase;
        fixture.floorBaseTransform = floorBase.transform;
        fixture.gelObj = gel;
        fixture.theGobo = gobo;
    }

    // One event line, then one frame. An exception from the event is logged and play goes on.
    public void Handle(string line)
    {
        // Empty entries are dropped, so "click  10 20" still gives three words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // mouse and click both move the pointer; click also holds button 0 down for this frame
        // only, and the button is released after RunFrame. "click 100 200" gives pointer (100,
        // 200, 0) with the button down.
        bool isClick = words[0] == "click";
        try
        {
            if (words[0] == "mouse" || isClick)
            {
                // A missing coordinate throws IndexOutOfRangeException, which the catch logs; the
                // frame still runs.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
                Input.SetMouseButton(0, isClick);
            }
            else if (words[0] == "resize")
            {
                // These two numbers use the current culture, not the invariant one that Number
                // uses.
                Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
            }
            else
            {
                // Otherwise the words are the target name, then a method name or slider value,
                // then the rest joined by single spaces into one argument, or null if absent: "X M
                // a  b" gives "a b".
                Send(Find(words[0]), words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
            }
        }
        catch (Exception e)
        {
            // Invoke wraps a handler's exception in TargetInvocationException, so the inner
            // exception is logged instead.
            Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
        }
        PlayerLoop.RunFrame();
        Input.SetMouseButton(0, false);
    }

    GameObject Find(string name) => objects.TryGetValue(name, out GameObject found) ? found : throw new ArgumentException("no object named " + name);

    /// <summary>
    /// Invariant culture keeps "1.5" a number whatever the locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // A slider drag, or a control's call of a public method on one of the object's components.
    void Send(GameObject target, string methodName, string argument)
    {
        Slider slider = target.GetComponent<Slider>();
        // A slider takes the second word as its value when it parses as a number: "IntensitySlider
        // 42.5" sets 42.5. Any other word goes on to the method search.
        if (slider != null && float.TryParse(methodName, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
        {
            slider.value = value;
            return;
        }
        foreach (Component component in target.GetComponents<Component>())
        {
            // The first search wants no parameter when there is no argument and one parameter when
            // there is. The second accepts a single PointerEventData parameter, so "OnPointerDown"
            // with no argument still matches. GetMethods gives public methods only, and the first
            // component with a match wins.
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1))
                ?? component.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(PointerEventData));
            if (method != null)
            {
                // Every parameter gets the same word, converted to its type.
                object[] arguments = method.GetParameters().Select(p => Argument(p.ParameterType, argument)).ToArray();
                method.Invoke(component, arguments);
                return;
            }
        }
        throw new ArgumentException($"{target.name} has no method {methodName}");
    }

    object Argument(Type type, string word)
    {
        if (type == typeof(PointerEventData))
        {
            string[] point = word?.Split(',');
            // An argument "x,y" gives that point; with none, the current mouse position is used.
            // The Vector3 is turned into the Vector2 position, dropping z.
            Vector3 position = point == null ? Input.mousePosition : new Vector3(Number(point[0]), Number(point[1]), 0f);
            return new PointerEventData(EventSystem.current) { position = position };
        }
        if (type == typeof(GameObject))
        {
            return Find(word);
        }
        // Other types go through Convert.ChangeType with invariant culture: "0.5" to float, "3" to
        // int, "True" to bool.
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }
}
