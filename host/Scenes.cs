/*
 * Builds each scene's object tree in code, with the names, tags, nesting and child order that the
 * game's scripts look up. Game.Boot registers MainMenu and GamePlay with EngineLoop by scene name.
 * MainMenu fills MainMenuController's fields with menu buttons and dialogs. GamePlay builds
 * GameController's UI, then the player, missions, buildings, resources and a companion, and hands
 * each to the controller or handler that uses it. Every object comes from Make, which creates a
 * named child, possibly inactive. Press, Label, Slide and Qualities add a UI component and wire
 * its callbacks.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

// Builds in code the objects that the scripts look up in the "MainMenu" and "GamePlay" scenes
// and wires each button as the scene would.
public static class Scenes
{
    /// <summary>
    /// Quality names in order; Qualities makes button i named "Item i: &lt;name&gt;", e.g. "Item 3:
    /// Good", so a host can tap an option by that name.
    /// </summary>
    static readonly string[] QualityNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
    /// <summary>
    /// Thirteen craft names; each becomes a button under CraftList and, in the same order, an
    /// inactive "&lt;name&gt;Detail" under CraftDetails, so index k in one matches index k in the
    /// other.
    /// </summary>
    static readonly string[] Crafts = { "Axe", "PickAxe", "Knife", "StorageBox", "Shelter", "Campfire", "Rope", "WoodBoard", "Bow", "TanningRack", "ThickClothes", "Clothes", "Boat" };
    /// <summary>
    /// Each message becomes its own inactive "Notice" label under ItemCraftNotificationdlg, in this
    /// order, ahead of the last Notice that holds NotifcationText.
    /// </summary>
    static readonly string[] Notices = { "材料不足....!", "你已经有这个工具....!", "已经建造....!", "制作完成....!", "肉已煮熟....!", "皮革已制成....!", "先完成关卡....!" };
    /// <summary>
    /// Resource names for the task list; each is both a button's name and its label text.
    /// </summary>
    static readonly string[] Hints = { "Apple", "Coconut", "Fiber", "Metal", "Stone", "Wood" };

    /// <summary>
    /// Visible buttons go under CloseThings; the loading screen and the settings, exit and spin
    /// dialogs are all created inactive.
    /// </summary>
    public static void MainMenu()
    {
        // Canvas and MainMenu are roots (null parent); the controller, the timer and the ad loader
        // all sit on MainMenu.
        Transform canvas = Make("Canvas", null).transform;
        GameObject menu = Make("MainMenu", null);
        MainMenuController mc = menu.AddComponent<MainMenuController>();
        TimeCounter timer = menu.AddComponent<TimeCounter>();
        menu.AddComponent<LoadMainMenuAds>();

        mc.CloseThings = Make("CloseThings", canvas);
        Transform close = mc.CloseThings.transform;
        // Each lambda passes a fixed argument such as "Open" to the controller method.
        Press("NewGame", close, mc.NewGame);
        Press("LoadGame", close, mc.LoadGame);
        Press("Exit", close, () => mc.OnExit("Open"));
        Press("Setting", close, () => mc.onGraphicDlg("Open"));
        Press("Spin", close, () => mc.SpinRun("Open"));
        // These four get no listener, so tapping them runs nothing.
        foreach (string name in new[] { "RemoveAds", "RateUs", "Share", "MoreGames" })
        {
            Press(name, close);
        }

        // The out parameters write the fill and hint straight into the controller's fields.
        mc.LoadingImage = Loading<LoadingScreenADSMainMenu>(canvas, out mc.LoadingFill, out mc.HintTextLoading);

        mc.Graphicdlg = Make("Graphicdlg", canvas, false);
        Transform settings = mc.Graphicdlg.transform;
        mc.dropdwn = Qualities(settings, mc.OnGraphicSetting);
        // Slide drops the slider value, so each handler is called with no argument, and only when
        // the clamped value changes.
        mc.SoundHandler = Slide("SoundHandler", settings, mc.soundmange);
        mc.Volumeslider = Slide("Volumeslider", settings, () => mc.SoundControl("Volume"));
        mc.ControlHandler = Slide("ControlHandler", settings, mc.OnControlSetting);
        mc.PickItemHandler = Slide("PickItemHandler", settings, mc.OnPickItemMode);
        Press("SettingClose", settings, () => mc.onGraphicDlg("Close"));

        mc.ExitDlg = Make("ExitDlg", canvas, false);
        Press("ExitYes", mc.ExitDlg.transform, () => mc.OnExit1("Yes"));
        Press("ExitNo", mc.ExitDlg.transform, () => mc.OnExit1("No"));

        mc.SpinDlg = Make("SpinDlg", canvas, false);
        Transform spin = mc.SpinDlg.transform;
        // Six sprites named Spin1 to Spin6; SpinSprites[0] is Spin1.
        mc.SpinSprites = new Sprite[6];
        for (int i = 0; i < 6; i++)
        {
            mc.SpinSprites[i] = new Sprite { name = "Spin" + (i + 1) };
        }
        mc.SpinChangeImage = Make<Image>("SpinChangeImage", spin);
        mc.DailyRewardButton = Press("SpinRun", spin, () => mc.SpinRun("Run"));
        // The label is a child of the SpinRun button, not of the dialog.
        Label("SpinRunLabel", mc.DailyRewardButton.transform, "SPIN");
        Press("SpinClose", spin, () => mc.SpinRun("Close"));
        // TimerText starts empty and belongs to the TimeCounter on the MainMenu object.
        timer.TimerText = Label("TimerText", spin, "");
        mc.ModelDaily = Make("ModelDaily", canvas, false);

        // BirdSound is an empty root object; only its reference reaches the controller.
        mc.BirdSound = Make("BirdSound", null);
    }

    /// <summary>
    /// The controller is made first because nearly every callback below closes over gc. The UI
    /// comes next, then the player and world objects, whose handlers need gc and the notification
    /// dialog.
    /// </summary>
    public static void GamePlay()
    {
        GameObject controller = Make("GameController", null);
        GameController gc = controller.AddComponent<GameController>();
        controller.AddComponent<LoadPlayAreaADs>();

        GameObject canvasObject = Make("Canvas", null);
        // Tagged so the canvas can also be found by tag.
        canvasObject.tag = "Canvas";
        Transform canvas = canvasObject.transform;

        // The panel's children, in order, are InventoryTitle, Slots, CharacterImage, Consume and
        // Delete. DragItem reaches Consume and Delete as children 3 and 4, so adding a child ahead
        // of them shifts them.
        Inventory inventory = Make<Inventory>("InventoryPannel", canvas);
        inventory.gameObject.AddComponent<Image>();
        inventory.width = 4;
        inventory.height = 3;
        gc.addit = inventory;
        Label("InventoryTitle", inventory.transform, "背包");
        Transform slots = Make("Slots", inventory.transform).transform;
        // A width of 4 by a height of 3 gives twelve slots, Slot0 to Slot11.
        for (int i = 0; i < inventory.width * inventory.height; i++)
        {
            Make("Slot" + i, slots);
        }
        gc.CharacterImage = Make<Image>("CharacterImage", inventory.transform);
        // Consume and Delete start hidden and call HandleConsumeItems with their own word.
        Press("Consume", inventory.transform, () => gc.HandleConsumeItems("Consume")).gameObject.SetActive(false);
        Press("Delete", inventory.transform, () => gc.HandleConsumeItems("Delete")).gameObject.SetActive(false);

        Transform hud = Make("HUD", canvas).transform;
        // Inventory and Craft call gc methods directly; the others pass a fixed word.
        Press("Inventory", hud, gc.ActiveInventoryDlg);
        Press("Craft", hud, gc.CraftPanelActive);
        Press("Task", hud, () => gc.TaskDialougFun("Open"));
        Press("Pause", hud, () => gc.GernericFun("Pause"));
        Press("AutoCollect", hud, gc.autocollection);
        // AutoImage is the Image on a child of the AutoPick button, not on the button itself.
        gc.AutoImage = Make<Image>("AutoImage", Press("AutoPick", hud, gc.AutoPickItemHandler).transform);
        gc.MissionTextButton = Label("MissionTextButton", hud, "");

        gc.CraftDlg = Make("CraftDlg", canvas, false);
        Transform craft = gc.CraftDlg.transform;
        Make<Image>("CraftBackground", craft);
        Transform list = Make("CraftList", craft).transform;
        foreach (string name in Crafts)
        {
            // Copied into a local so each lambda passes its own craft name.
            string item = name;
            // Each craft button gets an inactive Highlight child.
            Make("Highlight", Press(item, list, () => gc.CraftItemDesicion(item)).transform, false);
        }
        // Title, details, footer and scroll come after the 13 craft buttons, so the buttons hold
        // CraftList child indices 0 to 12 and CraftListTitle is 13.
        Make("CraftListTitle", list);
        Transform details = Make("CraftDetails", list).transform;
        foreach (string name in Crafts)
        {
            Make(name + "Detail", details, false);
        }
        Make("CraftListFooter", list);
        Make("CraftListScroll", list);
        // The craft button carries an Image as well as the Button.
        Press("CraftItemButton", craft, gc.CraftingItems).gameObject.AddComponent<Image>();
        // Four labels, ItemAvail0 to ItemAvail3, all empty at start.
        gc.ItemAvail = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            gc.ItemAvail[i] = Label("ItemAvail" + i, craft, "");
        }
        Press("CraftClose", craft, gc.CraftPanelDisable);

        // Tabs starts inactive and InappDialoug under it does too, so the shop shows only once
        // both are activated.
        Transform tabs = Make("Tabs", canvas, false).transform;
        gc.InappDialoug = Make("InappDialoug", tabs, false);
        gc.InappDialoug.AddComponent<Image>();
        Transform shop = gc.InappDialoug.transform;
        // No listener: tapping RemoveAds here does nothing.
        Press("RemoveAds", shop);
        Press("VideoHunger", shop, () => gc.WatchVideoAdded("Hunger"));
        Press("VideoHealth", shop, () => gc.WatchVideoAdded("Health"));
        Press("VideoRawhide", shop, () => gc.WatchVideoAdded("Rawhide"));
        Press("ShopClose", shop, () => gc.InAppHandler("Close"));
        // Each tab button has an inactive Highlight child; CraftTab and InventoryTab reuse the HUD
        // handlers.
        Make("Highlight", Press("CraftTab", tabs, gc.CraftPanelActive).transform, false);
        Make("Highlight", Press("ShopTab", tabs, () => gc.InAppHandler("Open")).transform, false);
        Make("Highlight", Press("InventoryTab", tabs, gc.ActiveInventoryDlg).transform, false);

        gc.ItemCraftNotificationdlg = Make("ItemCraftNotificationdlg", canvas, false);
        // Seven inactive labels, all named Notice, one per message in Notices order.
        foreach (string notice in Notices)
        {
            Label("Notice", gc.ItemCraftNotificationdlg.transform, notice).gameObject.SetActive(false);
        }
        // An eighth inactive Notice holds NotifcationText, so the dialog's children are the seven
        // fixed notices at 0 to 6 and this one at 7.
        gc.NotifcationText = Label("NotifcationText", Make("Notice", gc.ItemCraftNotificationdlg.transform, false).transform, "");

        // Same loading-screen shape as in the menu, but with LoadingScreenADS.
        gc.LoadingImage = Loading<LoadingScreenADS>(canvas, out gc.LoadingFill, out gc.HintTextLoading);

        // The story panel starts inactive and its texts start empty.
        gc.StoryPannel = Make("StoryPannel", canvas, false);
        gc.StoryPannelText = Label("StoryPannelText", gc.StoryPannel.transform, "");
        gc.StoryImage = Make<Image>("StoryImage", gc.StoryPannel.transform);
        gc.TapToContinueText = Label("TapToContinueText", gc.StoryPannel.transform, "");
        Press("Skip", gc.StoryPannel.transform, () => gc.GernericFun("Skip"));

        gc.TaskDlg = Make("TaskDlg", canvas, false);
        gc.TaskDlg.AddComponent<Image>();
        Transform task = gc.TaskDlg.transform;
        Transform taskTabs = Make("TaskTabs", task).transform;
        // Mission runs MissionTaskbutton, then DetailTaskHandler, in the order they were added.
        Transform mission = Press("Mission", taskTabs, gc.MissionTaskbutton, gc.DetailTaskHandler).transform;
        // Mission's Highlight is active while DailyTask's is not, so Mission starts shown as the
        // selected tab.
        Make("Highlight", mission);
        // MissionTextDescription sits inside an inactive MissionDetail under the Mission button.
        gc.MissionTextDescription = Label("MissionTextDescription", Make("MissionDetail", mission, false).transform, "");
        Make("Highlight", Press("DailyTask", taskTabs, gc.MissionTaskbutton).transform, false);
        Transform resources = Make("TaskList", task).transform;
        Make("TaskListTitle", resources);
        // Six resource buttons, each with a label and an inactive Highlight, all calling
        // DetailTaskHandler with no argument.
        foreach (string hint in Hints)
        {
            Transform button = Press(hint, resources, gc.DetailTaskHandler).transform;
            Label(hint + "Label", button, hint);
            Make("Highlight", button, false);
        }
        gc.TaskTextDescription = Label("TaskTextDescription", Make("TaskHelp", task).transform, "");
        gc.TaskTextButton = Label("TaskTextButton", task, "");
        Press("TaskClose", task, () => gc.TaskDialougFun("Close"));

        gc.HelpDialoug = Make("HelpDialoug", canvas, false);
        gc.HelpImage = Make<Image>("HelpImage", gc.HelpDialoug.transform);
        gc.HelpText = Label("HelpText", gc.HelpDialoug.transform, "");
        // HelpClose hides the dialog itself instead of calling into gc.
        Press("HelpClose", gc.HelpDialoug.transform, () => gc.HelpDialoug.SetActive(false));

        gc.TaskDoneDlg = Make("TaskDoneDlg", canvas, false);
        Press("TaskDone", gc.TaskDoneDlg.transform, () => gc.GernericFun("TaskDone"));

        gc.RateUsDialoug = Make("RateUsDialoug", canvas, false);
        gc.RateusFill = Make<Image>("RateusFill", gc.RateUsDialoug.transform);
        // An Image's fill defaults to 1, so the rating fill is reset to empty.
        gc.RateusFill.fillAmount = 0;
        for (int i = 1; i <= 5; i++)
        {
            // Local copy, so button Star3 passes 3, and likewise for 1 to 5.
            int stars = i;
            Press("Star" + i, gc.RateUsDialoug.transform, () => gc.RateUsHandler(stars));
        }

        // The object is named PauseDlg although the field is PasueDlg; lookups by name must use
        // PauseDlg.
        gc.PasueDlg = Make("PauseDlg", canvas, false);
        // PauseCompleteDlg's Loading is an Image object inside the pause dialog.
        PauseCompleteDlg pause = gc.PasueDlg.AddComponent<PauseCompleteDlg>();
        Transform pauseDlg = gc.PasueDlg.transform;
        pause.Loading = Make<Image>("PauseLoading", pauseDlg).gameObject;
        Press("RemoveAds", pauseDlg);
        Press("Resume", pauseDlg, () => gc.GernericFun("Resume"));
        Press("GoMainMenu", pauseDlg, () => gc.GernericFun("MainMenu"));
        Press("SoundOn", pauseDlg, () => gc.SoundControl("On"));
        Press("SoundOff", pauseDlg, () => gc.SoundControl("Off"));
        gc.Volumeslider = Slide("Volumeslider", pauseDlg, () => gc.SoundControl("Volume"));
        gc.ControlHandler = Slide("ControlHandler", pauseDlg, gc.OnControlSetting);
        gc.dropdwn = Qualities(pauseDlg, gc.OnGraphicSetting);

        // FailedDlg is not stored on gc.
        FailedDlg failed = Make<FailedDlg>("FailedDlg", canvas, false);
        failed.Loading = Make<Image>("FailedLoading", failed.transform).gameObject;

        // The tutorial arrows and the fade background start inactive.
        gc.Fadebackground = Make("Fadebackground", canvas, false);
        gc.MiniMapArrowTutorial = Make("MiniMapArrowTutorial", canvas, false);
        gc.JumpArrowTutorial = Make("JumpArrowTutorial", canvas, false);
        gc.InvArrowTutorial = Make("InvArrowTutorial", canvas, false);
        gc.ConArrowTutorial = Make("ConArrowTutorial", canvas, false);
        Transform tutorial = Make("Tutorial", canvas).transform;
        // These names follow the order of gc.tutorialButtons, e.g. tutorialButtons[4] is
        // Button-Jump, and each gets a TutorialHandler.
        string[] tutorialNames = { "MiniMap - BackGround", "Tutorial-Inventory", "Tutorial-Craft", "Tutorial-Task", "Button-Jump", "Tutorial-Fire", "Tutorial-Pickup" };
        gc.tutorialButtons = new GameObject[tutorialNames.Length];
        for (int i = 0; i < tutorialNames.Length; i++)
        {
            gc.tutorialButtons[i] = Make<TutorialHandler>(tutorialNames[i], tutorial).gameObject;
        }

        // OpenBar is an Animator on the canvas; the Bar button and its arrow are children of it.
        gc.OpenBar = Make<Animator>("OpenBar", canvas);
        Make("BarButtons", gc.OpenBar.transform);
        Make("BarArrow", Press("Bar", gc.OpenBar.transform, gc.BarController).transform);

        // The controls live on a separate root, CF2-Canvas, outside the tagged Canvas.
        Transform controls = Make("CF2-Canvas", null).transform;
        Transform fire = Make("Button-Fire", controls).transform;
        Make("FireIcon", fire);
        // Under Button-Fire, each tool has a <tool>Tool object holding a <tool>Wear Image, e.g.
        // AxeTool with AxeWear.
        foreach (string tool in new[] { "Knife", "Bow", "Axe", "PickAxe" })
        {
            Make<Image>(tool + "Wear", Make(tool + "Tool", fire).transform);
        }
        Press("Button", Make("Thirst&Hunger", controls).transform, () => gc.WatchVideoAdded("Thirst"));
        Label("NotifcationThirstText", Make("NotifcationThirst", controls).transform, "Thirsty! Cut a coconut tree with the axe");
        Label("NotifcationHungerText", Make("NotifcationHunger", controls).transform, "Hungry! Find a bush to pick fruit");

        // Tagged Player so Game's goto command can find it; it starts at (0, 0, 100).
        GameObject player = Make("Player", null);
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0, 100);
        gc.PlayerObj = player;
        player.AddComponent<FPSPlayer>();
        // The player's inventory reference points at the panel built above.
        player.AddComponent<PlayerInventory>().inventory = inventory.gameObject;
        // This Collider is what goto passes to the target's OnTriggerEnter.
        player.AddComponent<Collider>();
        // AutoMove gets the agent, animator, camera and controller it uses, and the agent starts
        // disabled.
        AutoMove autoMove = player.AddComponent<AutoMove>();
        autoMove.nav = player.AddComponent<NavMeshAgent>();
        autoMove.nav.enabled = false;
        player.AddComponent<NavMeshObstacle>();
        autoMove.walk = player.AddComponent<Animator>();
        autoMove.gamecontroller = gc;
        // Weapons holds one WeaponBehavior child per tool: Axe, PickAxe, Knife, Bow.
        gc.obj = Make<PlayerWeapons>("Weapons", player.transform);
        foreach (string weapon in new[] { "Axe", "PickAxe", "Knife", "Bow" })
        {
            Make<WeaponBehavior>(weapon, gc.obj.transform);
        }
        gc.PlayerModels = new GameObject[4];
        // Only Model1 (i == 0) starts active.
        for (int i = 0; i < 4; i++)
        {
            gc.PlayerModels[i] = Make("Model" + (i + 1), player.transform, i == 0);
        }
        // The camera object also carries the CameraControl stored as gc.ChangeMode and the blood
        // effect, given new textures and a new shader.
        GameObject camera = Make("PlayerCamera", player.transform);
        autoMove.cam = camera.AddComponent<Camera>();
        gc.ChangeMode = camera.AddComponent<CameraControl>();
        BloodScreenEffect blood = camera.AddComponent<BloodScreenEffect>();
        blood.mainTexture = new Texture2D();
        blood.bumpTexture = new Texture2D();
        blood.bloodShader = new Shader();

        gc.Missions = Make("Missions", null).transform;
        // Running 0 to 25 inclusive makes 26 inactive missions, Mission0 to Mission25. Each has
        // Spawn as child 0, at a y equal to its index (e.g. Mission4's at (0, 4, 100)), and an
        // inactive Ending as child 1.
        for (int i = 0; i <= 25; i++)
        {
            Transform m = Make("Mission" + i, gc.Missions, false).transform;
            Make("Spawn", m).transform.position = new Vector3(0, i, 100);
            Make("Ending", m, false);
        }
        // Child 3 of Missions is Mission3, and its child 1 is Ending, so the disabled EndingSound
        // goes only under Mission3's Ending.
        Make<AudioSource>("EndingSound", gc.Missions.GetChild(3).GetChild(1)).enabled = false;

        // Buildings are roots at fixed x and z on the ground plane, e.g. Boat at (0, 0, -30).
        gc.Shelter = Place("Shelter", 0, 30);
        gc.Boat = Place("Boat", 0, -30);
        gc.StorageBox = Place("StorageBox", 30, 30);
        gc.Campfire = Place("Campfire", 20, 0);
        // The campfire handler gets its fill (inside the inactive CampfireUI, starting at 0), the
        // controller and the shared notification dialog.
        FireCampHandler campfire = gc.Campfire.AddComponent<FireCampHandler>();
        campfire.cookfill = Make<Image>("CampfireFill", Make("CampfireUI", gc.Campfire.transform, false).transform);
        campfire.cookfill.fillAmount = 0;
        // The Fire child starts inactive.
        Make("Fire", gc.Campfire.transform, false);
        campfire.gamecontrollerprop = gc;
        campfire.ItemCraftNotificationdlg = gc.ItemCraftNotificationdlg;
        gc.TanningRack = Place("TanningRack", -20, 0);
        // The tanning rack is wired the same way as the campfire.
        TanningRackHandler rack = gc.TanningRack.AddComponent<TanningRackHandler>();
        rack.cookfill = Make<Image>("TanningFill", Make("TanningRackUI", gc.TanningRack.transform, false).transform);
        rack.cookfill.fillAmount = 0;
        rack.gamecontrollerprop = gc;
        rack.ItemCraftNotificationdlg = gc.ItemCraftNotificationdlg;

        // The pickup group is tagged PickupButton. Only PickUp starts visible. Cook and Tan call
        // the two handlers built above, so those must exist first.
        GameObject pickup = Make("PickupButtons", canvas);
        pickup.tag = "PickupButton";
        Press("PickUp", pickup.transform, gc.PickupItemOnGround);
        Press("Cook", pickup.transform, campfire.CookedItem).gameObject.SetActive(false);
        Press("Tan", pickup.transform, rack.CookedItem).gameObject.SetActive(false);

        // Wood gets six objects, Wood0 to Wood5, under WoodsParent; the numbers are x positions at
        // z 100.
        gc.WoodsParent = Resource("Wood", 10, 30, 20, 50, 40, 60);
        gc.FibersParent = Resource("Fiber", -10, -30, -50);
        gc.StonesParent = Resource("Stone", 15, 35, 55);

        // Rssy stands at (0, 0, 150) with a kinematic Rigidbody, a FixedJoint and a minimap item
        // whose Icon is its child RssyIcon.
        GameObject rssy = Make("Rssy", null);
        rssy.transform.position = new Vector3(0, 0, 150);
        MissionControl friend = rssy.AddComponent<MissionControl>();
        rssy.AddComponent<Rigidbody>().isKinematic = true;
        rssy.AddComponent<FixedJoint>();
        rssy.AddComponent<bl_MiniMapItem>().Icon = Make("RssyIcon", rssy.transform);
        // MissionControl's joint is a separate inactive root, WaterTube, at (0, 0, 140), and Next
        // is an inactive canvas child.
        friend.joint = Make<Rigidbody>("WaterTube", null, false);
        friend.joint.transform.position = new Vector3(0, 0, 140);
        friend.Next = Make("Next", canvas, false);

        // Env, Canvess and AudioBirdVoice are empty inactive roots.
        gc.Env = Make("Env", null, false);
        gc.Canvess = Make("Canvess", null, false);
        gc.AudioBirdVoice = Make("AudioBirdVoice", null, false);
    }

    /// <summary>
    /// A null parent leaves the object at the root; active false creates it hidden, so Game's Find
    /// cannot reach it by name.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Creates the object and returns the added T, not the GameObject.
    /// </summary>
    static T Make<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Listeners are added in argument order and run in that order on a click; with no actions the
    /// button does nothing when tapped.
    /// </summary>
    static Button Press(string name, Transform parent, params UnityAction[] clicks)
    {
        Button button = Make<Button>(name, parent);
        foreach (UnityAction click in clicks)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The float is dropped: changed runs with no argument, after the slider has stored the clamped
    /// value.
    /// </summary>
    static Slider Slide(string name, Transform parent, UnityAction changed)
    {
        Slider slider = Make<Slider>(name, parent);
        slider.onValueChanged.AddListener(value => changed());
        return slider;
    }

    /// <summary>
    /// Each option is a Button named "Item i: &lt;name&gt;" under the Dropdown, with an "Item
    /// Label" text. All six call chosen with no index, and none sets Dropdown.value.
    /// </summary>
    static Dropdown Qualities(Transform parent, UnityAction chosen)
    {
        Dropdown dropdown = Make<Dropdown>("Dropdown", parent);
        for (int i = 0; i < QualityNames.Length; i++)
        {
            Label("Item Label", Press("Item " + i + ": " + QualityNames[i], dropdown.transform, chosen).transform, QualityNames[i]);
        }
        return dropdown;
    }

    // The loading screen (inactive), with its ad script, progress fill and hint text.
    static Image Loading<T>(Transform canvas, out Image fill, out Text hint) where T : Component, new()
    {
        Image loading = Make<Image>("LoadingImage", canvas, false);
        loading.gameObject.AddComponent<T>();
        fill = Make<Image>("LoadingFill", loading.transform);
        // The fill starts at 0, since an Image's fill defaults to 1.
        fill.fillAmount = 0;
        hint = Label("HintTextLoading", loading.transform, "");
        return loading;
    }

    /// <summary>
    /// A root object at (x, 0, z).
    /// </summary>
    static GameObject Place(string name, float x, float z)
    {
        GameObject go = Make(name, null);
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// Groups one resource kind under "&lt;name&gt;sParent", with children name0, name1 and so on
    /// at (x, 0, 100); e.g. Resource("Stone", 15, 35, 55) gives Stone0 at x 15, Stone1 at 35 and
    /// Stone2 at 55.
    /// </summary>
    static GameObject Resource(string name, params float[] xs)
    {
        GameObject parent = Make(name + "sParent", null);
        for (int i = 0; i < xs.Length; i++)
        {
            Make(name + i, parent.transform).transform.position = new Vector3(xs[i], 0, 100);
        }
        return parent;
    }
}
