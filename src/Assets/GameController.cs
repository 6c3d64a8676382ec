/*
 * Runs one gameplay scene of a survival game: it restores saved progress from PlayerPrefs on load,
 * keeps the current mission index, and advances that index when counters or crafted items meet
 * each mission's target. Crafting reads item stacks from the inventory panel's slot children into
 * per-resource counters, checks a mission gate and the recipe amounts, then removes the
 * ingredients and grants a tool, a structure or an item. Tool ownership is held in four flags,
 * mirrored to PlayerPrefs and pushed onto WeaponBehavior components; Update takes a tool away once
 * the static use counters on TreeCut, StoneCut or CharacterDamage reach their limits. Purchases
 * and rewarded videos go through the same item-granting method, and ad calls are routed through
 * SoundManager according to SoundManager.GGInt. Many UI elements are found by fixed child indexes
 * and object names, so the scene hierarchy has to keep that exact layout.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Restored from the "Volume" key in Awake and written back by SoundControl("Volume").
    /// </summary>
    public Slider Volumeslider;
    /// <summary>
    /// A value of 1 means first-person and 0 means third-person; OnControlSetting turns the value
    /// into the "Mode" key and the camera flag.
    /// </summary>
    public Slider ControlHandler;
    /// <summary>
    /// Its index is restored from "Graphic" in Awake, but OnGraphicSetting picks the level from the
    /// selected item's object name rather than from this value.
    /// </summary>
    public Dropdown dropdwn;
    [Header("Text Fields")]
    public Text MissionTextButton;
    public Text MissionTextDescription;
    public Text TaskTextButton;
    public Text TaskTextDescription;
    public Text StoryPannelText;
    /// <summary>
    /// Four labels that show how many of each ingredient of the selected recipe the player holds;
    /// setitemavailble fills them in recipe order and blanks the slots a recipe does not use.
    /// </summary>
    public Text[] ItemAvail;
    /// <summary>
    /// Message text shown inside notification child 7, the slot the crafting and video code uses
    /// for free-form messages.
    /// </summary>
    public Text NotifcationText;
    public Text HintTextLoading;
    public Text TapToContinueText;

    [Header("Loading Things")]
    public Image LoadingImage;
    public Image LoadingFill;
    public Image StoryImage;
    public Image CharacterImage;
    public Image HelpImage;
    public Image AutoImage;
    public Text HelpText;
    /// <summary>
    /// Star-rating bar whose fill RateUsHandler sets from the chosen star count.
    /// </summary>
    public Image RateusFill;
    [Header(" ")]
    public Inventory addit;
    /// <summary>
    /// Storage asset that UpdateInventoryUser clears, refills from the inventory slots and then
    /// serializes; it is loaded from Resources when left unassigned.
    /// </summary>
    public ItemDataBaseList inventStroage;
    /// <summary>
    /// Static counters that Update compares against the targets of missions 2 and 3 and resets to
    /// zero when a target is reached; this class only reads and zeroes them.
    /// </summary>
    public static int AppleCount, coconucount;
    /// <summary>
    /// Its SelectWeapon(0, false, false) coroutine is started whenever a worn-out tool is taken
    /// away.
    /// </summary>
    public PlayerWeapons obj;
    public int missionno;
    public CameraControl ChangeMode;
    /// <summary>
    /// Animator for the sliding bar; BarController chooses the clip from OpenBarFlag.
    /// </summary>
    public Animator OpenBar;
    private bool OpenBarFlag;
    [HideInInspector]
    public List<Item> itemValue = new List<Item>();
    [HideInInspector]
    public bool axeflag, pickaxeflag, knifflag, bowflag;
    [HideInInspector]
    public int BreadCount, woodcount, stonecount, ropecount, rawhidecount, metalcount, fibercount, leathercount, thickclothecount, woodboardcount, screwcount, meatcount;
    /// <summary>
    /// One-shot guards: rateusflag limits the rate-dialog check in Update to once per scene, and
    /// missionflag stops the mission-completion checks from firing more than once per scene load.
    /// </summary>
    bool rateusflag = true, missionflag = true;
    /// <summary>
    /// Recipe chosen by CraftItemDesicion; null until a recipe is picked, and then treated as
    /// "Axe".
    /// </summary>
    string CraftItemName;
    /// <summary>
    /// Set when a panel opens so the next Update syncs the tab highlights once; each sync branch
    /// clears it again.
    /// </summary>
    bool flaghandlebuttons;
    /// <summary>
    /// Every WeaponBehavior under PlayerWeapons, inactive ones included, collected in Awake and
    /// matched by object name.
    /// </summary>
    WeaponBehavior[] weaponBehaviors;
    /// <summary>
    /// Scratch arrays of parallel names and amounts handed to HandleInventoryToCraftThings; index i
    /// of one pairs with index i of the other.
    /// </summary>
    string[] listitem;
    int[] listitemamount;
    /// <summary>
    /// Resolved in Start through PlayerInventory; additeminventory depends on it.
    /// </summary>
    private Inventory _inventory;
    /// <summary>
    /// pickupitemflag is set to true by PickupItemOnGround.
    /// </summary>
    public static bool pickupitemflag, Campfireflag;
    /// <summary>
    /// The player's FPSPlayer, whose hunger, thirst and hit points are changed by consumables and
    /// video rewards.
    /// </summary>
    FPSPlayer fps;

    /// <summary>
    /// automoveflag is set by autocollection; IndexofModel is the index of the active player model
    /// found in Start.
    /// </summary>
    public static bool automoveflag;
    public static int IndexofModel;
    string na;
    private bool IsCanAD = true;
    /// <summary>
    /// Shelter, Campfire, TanningRack, Boat and StorageBox are shown in Start only when their
    /// PlayerPrefs key exists, and are shown again when crafted.
    /// </summary>
    public GameObject Env, InventoryPannel, PlayerObj, StoryPannel, Canvess, Shelter, Campfire, TanningRack, Boat, StorageBox, AudioBirdVoice;
    /// <summary>
    /// Child i is the object for mission i; within it, child 0 marks the spawn point and child 1 is
    /// the end-of-mission object that mission2handlefunc and mission3handlefunc switch on.
    /// </summary>
    public Transform Missions;
    /// <summary>
    /// Awake picks the active model from the mission index and the clothes keys; tutorialButtons
    /// are the on-screen controls the tutorial shows or hides, some of them by name.
    /// </summary>
    public GameObject[] PlayerModels, tutorialButtons;
    public GameObject MiniMapArrowTutorial, JumpArrowTutorial, InvArrowTutorial, ConArrowTutorial;
    public GameObject CraftDlg, InappDialoug, TaskDlg, TaskDoneDlg, RateUsDialoug, ItemCraftNotificationdlg, Fadebackground, HelpDialoug, PasueDlg;
    /// <summary>
    /// Parents whose direct children AddItemsIntoLists copies into WoodList, FiberList and
    /// StoneList.
    /// </summary>
    public GameObject WoodsParent, FibersParent, StonesParent;
    List<GameObject> WoodList, StoneList, FiberList;
    /// <summary>
    /// Transforms picked nearest-first by FindDistance; Start creates it anew, so it only holds
    /// picks made in the current scene.
    /// </summary>
    public List<Transform> distance_list;
    /// <summary>
    /// Whether TaskDoneDlg was active on the previous frame, kept so UpdateWinDia reacts only to
    /// the moment the dialog opens.
    /// </summary>
    bool taskdoneshown;
    void Awake()
    {

        Env.SetActive(true);
        // "First" turns third-person off and "Second" turns it on. With no key saved, GetString
        // returns an empty string, neither branch runs, and thirdPersonActive keeps its inspector
        // value.
        if (PlayerPrefs.GetString("Mode") == "First")
        {
            ChangeMode.thirdPersonActive = false;
        }
        else if(PlayerPrefs.GetString("Mode") == "Second")
        {
            ChangeMode.thirdPersonActive = true;
        }
        // The pick mode is only logged here; Start sets the auto-pick icon colour from the same
        // key.
        if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            print("AutoPick");
        }
        else if (PlayerPrefs.GetString("PickItemMode","Mannual") == "Mannual")
        {
            print("MannualPick");
        }
        // The inventory panel is child 0 of the object tagged "Canvas". Its siblings under that
        // parent (indexes 2 and 3) are switched in Update and by the dialog handlers, so that
        // parent's child order must stay fixed.
        InventoryPannel = GameObject.FindGameObjectWithTag("Canvas").transform.GetChild(0).gameObject;
        // Turns on the mission object at the saved index; "Mission" must stay below
        // Missions.childCount, or GetChild throws here.
        Missions.GetChild(PlayerPrefs.GetInt("Mission", 0)).gameObject.SetActive(true);
        // Crafting Clothes writes "Clothes1" the first time and "Clothes" the second time. With
        // Clothes1 and mission 22 or above, model 0 is swapped for model 3; with Clothes and
        // mission 24 or above, model 1 is swapped for model 3.
        if (PlayerPrefs.HasKey("Clothes1") && PlayerPrefs.GetInt("Mission")>=22)
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[3].SetActive(true);
        }
        if (PlayerPrefs.HasKey("Clothes") && PlayerPrefs.GetInt("Mission") >= 24)
        {
            PlayerModels[1].SetActive(false);
            PlayerModels[3].SetActive(true);
        }
        // These checks run after the clothes swaps and override them. The listed missions leave
        // only model 1 active, and mission 24 leaves only model 2 active. Example: at mission 24
        // with Clothes saved, model 3 is switched on above and then switched off here in favour of
        // model 2.
        if ((PlayerPrefs.GetInt("Mission") == 6) || (PlayerPrefs.GetInt("Mission") == 9)|| (PlayerPrefs.GetInt("Mission") == 11) || (PlayerPrefs.GetInt("Mission") == 12) || (PlayerPrefs.GetInt("Mission") == 15) || (PlayerPrefs.GetInt("Mission") == 20) || (PlayerPrefs.GetInt("Mission") == 21) || (PlayerPrefs.GetInt("Mission") == 23))
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[1].SetActive(true);
            PlayerModels[2].SetActive(false);
            PlayerModels[3].SetActive(false);
        }
        else if((PlayerPrefs.GetInt("Mission") == 24))
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[1].SetActive(false);
            PlayerModels[2].SetActive(true);
            PlayerModels[3].SetActive(false);
        }
        // Any mission after 0 starts with the player moved to that mission's child 0 and the story
        // panel and canvas shown; mission 0 is left for startupvideo to handle.
        if (PlayerPrefs.GetInt("Mission") != 0)
        {
            PlayerObj.SetActive(true);
            PlayerObj.transform.position = Missions.GetChild(PlayerPrefs.GetInt("Mission", 0)).GetChild(0).transform.position;
            StoryPannel.SetActive(true);
            Canvess.SetActive(true);
        }
        // Inactive weapons are included because setweapons and HandleGuns have to reach weapons
        // the player does not yet hold.
        weaponBehaviors = FindObjectOfType<PlayerWeapons>().transform.GetComponentsInChildren<WeaponBehavior>(true);
        Volumeslider.value = PlayerPrefs.GetFloat("Volume", 0.7f);
        dropdwn.value = PlayerPrefs.GetInt("Graphic", 0);
        // The slider mirrors the camera mode with "Second" as the default, so a fresh install
        // shows 0, which is third-person.
        if (PlayerPrefs.GetString("Mode", "Second")== "Second")
        {
            ControlHandler.value = 0;
        }
        else
        {
            ControlHandler.value = 1;
        }
    }
    void Start()
    {
        rateusflag = true;

        // Keeps the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Reaches the Inventory component through PlayerInventory's inventory object;
        // additeminventory and the tutorial grant below need this reference set first.
        _inventory = FindObjectOfType<PlayerInventory>().GetComponent<PlayerInventory>().inventory.GetComponent<Inventory>();
        fps = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();
        // The lists are created before AddItemsIntoLists fills them later in Start, and
        // WeaponStates below relies on weaponBehaviors collected in Awake.
        StoneList = new List<GameObject>();
        WoodList = new List<GameObject>();
        FiberList = new List<GameObject>();
        distance_list = new List<Transform>();
        // Cleared on every scene start; PickupItemOnGround sets it back to true.
        dailyrewardflg = false;
        // Only the presence of each key matters here; crafting writes "Done" as its value.
        if (PlayerPrefs.HasKey("Shelter"))
        {
            Shelter.SetActive(true);
        }
        else
        {
            Shelter.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Campfire"))
        {
            Campfire.SetActive(true);
        }
        else
        {
            Campfire.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Tanningrack"))
        {
            TanningRack.SetActive(true);
        }
        else
        {
            TanningRack.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Boat"))
        {
            Boat.SetActive(true);
        }
        else
        {
            Boat.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Storagebox"))
        {
            StorageBox.SetActive(true);
        }
        else
        {
            StorageBox.SetActive(false);
        }
        // Until the "Tutorial2" key exists, one item 36 is granted on every scene start.
        if (!PlayerPrefs.HasKey("Tutorial2"))
        {
            additeminventory(36, 1);
           
        }
        // TasklistHandler fills the mission texts, then WeaponStates restores tool flags and
        // fire-button fills from PlayerPrefs.
        TasklistHandler();
        WeaponStates();
        // A stored spin result is granted once: SpinItemsAdd deletes "SpinValue" afterwards, and
        // "SpinTemp" is set to "Yes".
        if (PlayerPrefs.HasKey("SpinValue"))
        {
            SpinItemsAdd();
            PlayerPrefs.SetString("SpinTemp", "Yes");
        }
        if (PlayerPrefs.GetInt("Mission") == 0)
        {
            // At mission 0, startupvideo hides the canvas and story panel 1.2 seconds later.
            Invoke("startupvideo", 1.2f);
        }
        if (PlayerPrefs.GetInt("Mission", 0) >= 5)
        {
            AudioBirdVoice.SetActive(true);
        }
        // Later matches overwrite earlier ones, so IndexofModel ends as the highest index among
        // the active models.
        for(int i = 0; i < PlayerModels.Length; i++)
        {
            if (PlayerModels[i].activeSelf)
            {
                IndexofModel = i;
            }
        }
        AddItemsIntoLists();
        // White means manual pick-up and green means auto; a missing key counts as manual.
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            AutoImage.color = Color.white;
        }
        else if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            AutoImage.color = Color.green;
        }
        setGamePlaySound();
        // The tutorial setup runs 1 second later and CheckLouDan 2 seconds later, after the rest
        // of Start has finished.
        Invoke("TutorialSystemHandleFunction", 1f);
        AutoHideUI();
        Invoke("CheckLouDan", 2);
    }

    /// <summary>
    /// Logs this object's name and then calls androidLouDan.
    /// </summary>
    void CheckLouDan()
    {
        Debug.Log("漏单挂载" + name);
        androidLouDan();
    }

    /// <summary>
    /// Gets the current Android activity from UnityPlayer.currentActivity and calls its "LouDan"
    /// method with no arguments; AndroidJavaClass only works in the Android player.
    /// </summary>
    public void androidLouDan()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("LouDan");
    }
    /// <summary>
    /// Grants the purchase named by PayID through InappAdded and then calls androidToast;
    /// InappAdded also calls androidToast before granting, so the toast method is called twice per
    /// purchase.
    /// </summary>
    public void ZhiFuPay(string PayID)
    {
        Debug.Log("支付成功挂载" + name);
        InappAdded(PayID);
        androidToast();
    }

    /// <summary>
    /// Same path as ZhiFuPay: InappAdded grants the items for PayID, then androidToast is called.
    /// </summary>
    public void LouDanPay(string PayID)
    {
        Debug.Log("漏单成功挂载" + name);
        InappAdded(PayID);
        androidToast();
    }

    /// <summary>
    /// Hides the parent of the auto-pick icon, so the colour set in Start is not visible until that
    /// parent is shown again.
    /// </summary>
    void AutoHideUI()
    {
        AutoImage.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// At mission 1 without "Tutorial1", shows the minimap arrow, enables every TutorialHandler and
    /// leaves only the object named "MiniMap - BackGround" active. With "Tutorial1" but not
    /// "Tutorial2", it hides the buttons from index 4 on; indexes 0 to 3 keep their state.
    /// </summary>
    public void TutorialSystemHandleFunction()
    {
        if (PlayerPrefs.GetInt("Mission") == 1)
        {
            if (!PlayerPrefs.HasKey("Tutorial1"))
            {
                MiniMapArrowTutorial.SetActive(true);
                for (int i = 0; i < tutorialButtons.Length; i++)
                {
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    if (tutorialButtons[i].name != "MiniMap - BackGround")
                    {

                        tutorialButtons[i].SetActive(false);
                    }
                    else
                    {
                        tutorialButtons[i].SetActive(true);
                        tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    }

                }
            }
            else
            if (!PlayerPrefs.HasKey("Tutorial2"))
            {
                for (int i = 4; i < tutorialButtons.Length; i++)
                {
                    tutorialButtons[i].SetActive(false);
                }
            }
            
        }
        // At mission 2 without "Tutorial2", grants the knife, shows the jump arrow, changes the
        // alpha of four panel images, and among buttons from index 4 on leaves only "Button-Jump"
        // active.
        if (PlayerPrefs.GetInt("Mission") == 2)
        {
            if (!PlayerPrefs.HasKey("Tutorial2"))
            {
                knifflag = true;
                setweapons();
                JumpArrowTutorial.SetActive(true);
                // Color is a struct, so it is copied out, its alpha changed, and the copy written
                // back; changing the copy alone would leave the Image unchanged.
                var colors = InventoryPannel.GetComponent<Image>().color;
                colors.a = 255f;
                InventoryPannel.GetComponent<Image>().color = colors;
                var colorss = CraftDlg.transform.GetChild(0).GetComponent<Image>().color;
                colorss.a = 255f;
                CraftDlg.transform.GetChild(0).GetComponent<Image>().color = colorss;
                var Infapcolor = InappDialoug.GetComponent<Image>().color;
                Infapcolor.a = 255f;
                InappDialoug.GetComponent<Image>().color = Infapcolor;
                var Tasklist = TaskDlg.GetComponent<Image>().color;
                Tasklist.a = 255f;
                TaskDlg.GetComponent<Image>().color = Tasklist;
                for (int i = 4; i < tutorialButtons.Length; i++)
                {
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    if (tutorialButtons[i].name != "Button-Jump")
                    {

                        tutorialButtons[i].SetActive(false);
                    }
                    else
                    {
                        tutorialButtons[i].SetActive(true);
                        tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    }

                }
            }
        }
    }
    void Update()
    {
        // The 60 fps target is applied again on every frame.
        Application.targetFrameRate = 60;
        // Tab sync that runs once after a panel opens, only while the tab bar (parent child 3) is
        // active. If parent child 0 is active, highlight 3 is shown; if parent child 2 is active,
        // highlight 1; if the tab bar's own child 0 is active, highlight 2. Each branch hides the
        // other panels and highlights, then clears flaghandlebuttons.
        if (InventoryPannel.transform.parent.GetChild(0).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(2).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(true);
            flaghandlebuttons = false;
        }
        else if (InventoryPannel.transform.parent.GetChild(2).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(true); 
            flaghandlebuttons = false;
        }
        else if (InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(2).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(true);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            flaghandlebuttons = false;
        }

        // On even missions from 5 on, once per scene while TaskDoneDlg is showing, keeps
        // RateUsDialoug hidden when no "RateUS" key is stored.
        if (PlayerPrefs.GetInt("Mission") >= 5 && (PlayerPrefs.GetInt("Mission") % 2 == 0) && TaskDoneDlg.activeSelf && rateusflag)
        {
            
            {
                if (!PlayerPrefs.HasKey("RateUS"))
                {
                    RateUsDialoug.SetActive(false);
                }
            }
            rateusflag = false;
        }
        // At most one mission branch runs per frame, each guarded by missionflag. Missions 2 and 3
        // use the static fruit counters; missions 13, 15, 16, 19 and 24 compare "AllCounter" with
        // the given target through MissionsHandler; mission 17 also requires the bow to be owned.
        if ((PlayerPrefs.GetInt("Mission") == 2) && missionflag)
        {
            
            if (AppleCount >= 10)
            {
                print("Task Complete");
                missionflag = false;
                AppleCount = 0;
                mission2handlefunc();
            }
        }
        else if ((PlayerPrefs.GetInt("Mission") == 3) && missionflag)
        {
            if (coconucount >= 4)
            {
                print("Task Complete");
                missionflag = false;
                coconucount = 0;
                mission3handlefunc();
            }
        }
        else if ((PlayerPrefs.GetInt("Mission") == 13) && missionflag)
        {
            MissionsHandler(2);
        }
        else if ((PlayerPrefs.GetInt("Mission") == 15) && missionflag)
        {
            MissionsHandler(5);
        }
        else if ((PlayerPrefs.GetInt("Mission") == 16) && missionflag)
        {
            MissionsHandler(4);
        }
        else if ((PlayerPrefs.GetInt("Mission") == 17) && missionflag && bowflag)
        {
            MissionsHandler(5);
        }
        else if ((PlayerPrefs.GetInt("Mission") == 19) && missionflag)
        {
            MissionsHandler(10);
        }
        else if ((PlayerPrefs.GetInt("Mission") == 24) && missionflag)
        {
            MissionsHandler(6);
        }
        // Tool wear: the axe breaks after 5 uses counted in TreeCut.countaxe. Breaking clears the
        // flag, zeroes the counter, writes "No" and a count of 0 to PlayerPrefs, switches to
        // weapon 0 and clears haveWeapon on the matching WeaponBehavior.
        if (TreeCut.countaxe >= 5)
        {
            axeflag = false;
            TreeCut.countaxe = 0;
            PlayerPrefs.SetString("AxeHave", "No");
            PlayerPrefs.SetInt("AxeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Axe");
        }
        // The pickaxe breaks after 5 uses counted in StoneCut.pickaxecount, with the same reset
        // steps as the axe.
        if (StoneCut.pickaxecount >= 5)
        {
            pickaxeflag = false;
            StoneCut.pickaxecount = 0;
            PlayerPrefs.SetString("PickAxeHave", "No");
            PlayerPrefs.SetInt("PickAxeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("PickAxe");
        }
        // The bow breaks after 4 attacks and the knife after 3. Because of the else-if, when both
        // reach their limit on the same frame only the bow is handled, and the knife is handled on
        // the next frame.
        if (CharacterDamage.bowcountattack >= 4)
        {
            bowflag = false;
            CharacterDamage.bowcountattack = 0;
            PlayerPrefs.SetString("BowHave", "No");
            PlayerPrefs.SetInt("BowCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Bow");
        }
        else if (CharacterDamage.knifecountattack >= 3)
        {
            knifflag = false;
            CharacterDamage.knifecountattack = 0;
            PlayerPrefs.SetString("KnifeHave", "No");
            PlayerPrefs.SetInt("KnifeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Knife");
        }
        // Both run every frame: LocalizeUI rewrites any labels that have newly appeared, and
        // UpdateWinDia watches for the task-done dialog opening.
        LocalizeUI();
        UpdateWinDia();
    }

    public void androidGGinit()
    {
        SoundManager.Instance.androidGGinit();
    }
    public void androidGGShiPin()
    {
        SoundManager.Instance.androidShipin();
    }
    /// <summary>
    /// When GGInt is "1", calls androidGGinit at most once per 60 seconds of real time, and a
    /// StartGameTime of 0 means no call has been made yet. Example: last call at 100 s and now 130
    /// s gives 30, which is not above 60, so only the cooldown is logged. GGInt "3" or "4" calls
    /// androidGGShiPin with no cooldown; any other value does nothing.
    /// </summary>
    public void GameWin()
    {
        Debug.Log("游戏胜利广告");
        if (SoundManager.GGInt == "1")
        {
            if (SoundManager.StartGameTime == 0 || (Time.realtimeSinceStartup - SoundManager.StartGameTime) > 60)
            {
                androidGGinit();
                SoundManager.StartGameTime = Time.realtimeSinceStartup;
            }
            else
            {
                Debug.Log("广告冷却中");
            }
        }
        else if (SoundManager.GGInt == "3" || SoundManager.GGInt == "4")
        {
            androidGGShiPin();
        }
    }
    /// <summary>
    /// Detects the rising edge: GameWin runs only on the first frame TaskDoneDlg is active, and
    /// taskdoneshown then holds that state for the next frame.
    /// </summary>
    public void UpdateWinDia()
    {
        if (TaskDoneDlg.activeSelf && !taskdoneshown)
        {
            GameWin();
        }
        taskdoneshown = TaskDoneDlg.activeSelf;
    }
    /// <summary>
    /// Searches every descendant of the shop dialog, inactive ones included, and hides each object
    /// named "RemoveAds".
    /// </summary>
    public void HideRemoveAds()
    {
        Transform[] trans = InappDialoug.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < trans.Length; i++)
        {
            if (trans[i].name == "RemoveAds")
            {
                trans[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// GGInt "1", "2" or "3" triggers SoundManager's AllGGTimeShipin when the pause dialog opens.
    /// </summary>
    public void GamePause()
    {
        if (SoundManager.GGInt == "1" || SoundManager.GGInt == "2" || SoundManager.GGInt == "3")
        {
            SoundManager.Instance.AllGGTimeShipin();
        }
    }
    /// <summary>
    /// Same GGInt values, but calls AllGGTimeChaPin; it runs whenever the inventory, crafting or
    /// task panels open.
    /// </summary>
    public void GamePlaying()
    {
        if (SoundManager.GGInt == "1" || SoundManager.GGInt == "2" || SoundManager.GGInt == "3")
        {
            SoundManager.Instance.AllGGTimeChaPin();
        }
    }
    /// <summary>
    /// Only GGInt "4" calls androidGGinit when the shop opens.
    /// </summary>
    public void GameShop()
    {
        Debug.Log("游戏商店广告");
        if (SoundManager.GGInt == "4")
        {
            androidGGinit();
        }
    }
    /// <summary>
    /// Looks up "CF2-Canvas" by name on each call and does nothing if it is missing.
    /// GetComponentsInChildren without includeInactive skips inactive objects, so a label on a
    /// hidden panel is replaced on a later frame, once it is shown.
    /// </summary>
    public void LocalizeUI()
    {
        GameObject canvas = GameObject.Find("CF2-Canvas");
        if (canvas != null)
        {
            Transform[] trans = canvas.transform.GetComponentsInChildren<Transform>();
            for (int i = 0; i < trans.Length; i++)
            {
                // The thirst and hunger notifications get their child 0 Text rewritten on every
                // call.
                if (trans[i].name == "NotifcationThirst")
                {
                    if (trans[i].GetChild(0).GetComponent<Text>() != null)
                    {
                        trans[i].GetChild(0).GetComponent<Text>().text = "口渴!用斧头砍椰子树取水";
                    }
                }
                if (trans[i].name == "NotifcationHunger")
                {
                    if (trans[i].GetChild(0).GetComponent<Text>() != null)
                    {
                        trans[i].GetChild(0).GetComponent<Text>().text = "饿了!找灌木丛去摘水果";
                    }
                }
                // Hides the "Button" under "Thirst&Hunger" unless GGInt is "1", "2" or "3", the
                // same values for which RewardVideoAD plays a video instead of granting directly.
                if (trans[i].name == "Button" && trans[i].parent.name == "Thirst&Hunger")
                {
                    if (SoundManager.GGInt != "1" && SoundManager.GGInt !=  "2" && SoundManager.GGInt !=  "3")
                    {
                        trans[i].gameObject.SetActive(false);
                    }
                }
                // Exact-match replacement of English captions with fixed Chinese captions. A
                // replaced label no longer matches any English string, so on later frames it is
                // left alone; captions that differ in case or spacing are never replaced.
                if (trans[i].GetComponent<Text>() != null)
                {
                    if (trans[i].GetComponent<Text>().text == "Fastest")
                    {
                        trans[i].GetComponent<Text>().text = "最快的";
                    }
                    if (trans[i].GetComponent<Text>().text == "Fast")
                    {
                        trans[i].GetComponent<Text>().text = "快的";
                    }
                    if (trans[i].GetComponent<Text>().text == "Simple")
                    {
                        trans[i].GetComponent<Text>().text = "简单的";
                    }
                    if (trans[i].GetComponent<Text>().text == "Good")
                    {
                        trans[i].GetComponent<Text>().text = "好的";
                    }
                    if (trans[i].GetComponent<Text>().text == "Beautiful")
                    {
                        trans[i].GetComponent<Text>().text = "漂亮的";
                    }
                    if (trans[i].GetComponent<Text>().text == "Fantastic")
                    {
                        trans[i].GetComponent<Text>().text = "极好的";
                    }
                    if (trans[i].GetComponent<Text>().text == "Apple")
                    {
                        trans[i].GetComponent<Text>().text = "苹果";
                    }
                    if (trans[i].GetComponent<Text>().text == "Coconut")
                    {
                        trans[i].GetComponent<Text>().text = "椰子";
                    }
                    if (trans[i].GetComponent<Text>().text == "Fiber")
                    {
                        trans[i].GetComponent<Text>().text = "纤维";
                    }
                    if (trans[i].GetComponent<Text>().text == "Metal")
                    {
                        trans[i].GetComponent<Text>().text = "金属";
                    }
                    if (trans[i].GetComponent<Text>().text == "Stone")
                    {
                        trans[i].GetComponent<Text>().text = "石头";
                    }
                    if (trans[i].GetComponent<Text>().text == "Wood")
                    {
                        trans[i].GetComponent<Text>().text = "木头";
                    }
                    if (trans[i].GetComponent<Text>().text == "Notification")
                    {
                        trans[i].GetComponent<Text>().text = "通知";
                    }
                    if (trans[i].GetComponent<Text>().text == "Help!")
                    {
                        trans[i].GetComponent<Text>().text = "帮助";
                    }
                    if (trans[i].GetComponent<Text>().text == "WATCH VIDEO")
                    {
                        trans[i].GetComponent<Text>().text = "观看视频";
                    }
                    if (trans[i].GetComponent<Text>().text == "Free")
                    {
                        trans[i].GetComponent<Text>().text = "免费";
                    }
                    if (trans[i].GetComponent<Text>().text == "Watch Video")
                    {
                        trans[i].GetComponent<Text>().text = "观看视频";
                    }
                    if (trans[i].GetComponent<Text>().text == "Health Packs")
                    {
                        trans[i].GetComponent<Text>().text = "食物项";
                    }
                    if (trans[i].GetComponent<Text>().text == "MEGA DEAL")
                    {
                        trans[i].GetComponent<Text>().text = "超值礼包";
                    }
                    if (trans[i].GetComponent<Text>().text == "Resources Packs")
                    {
                        trans[i].GetComponent<Text>().text = "资源项";
                    }
                }
            }
        }
    }
    /// <summary>
    /// Slider value 1 stores "First" and turns third-person off; 0 stores "Second" and turns it on.
    /// Any value in between changes nothing.
    /// </summary>
    public void OnControlSetting()
    {
        if (ControlHandler.value == 1)
        {
            PlayerPrefs.SetString("Mode", "First");
            ChangeMode.thirdPersonActive = false;
        }
        else if (ControlHandler.value == 0)
        {
            PlayerPrefs.SetString("Mode", "Second");
            ChangeMode.thirdPersonActive = true;
        }
    }

    /// <summary>
    /// Relies on the currently selected object being one of the dropdown's generated items, named
    /// "Item N: Label"; item N sets quality level N and stores N as "Graphic". LocalizeUI changes
    /// only Text contents, not object names, so these names still match after the labels are
    /// translated. Nothing happens while the dropdown is inactive.
    /// </summary>
    public void OnGraphicSetting()
    {
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        if (dropdwn.gameObject.activeInHierarchy)
        {
            if (selected.name == "Item 0: Fastest")
            {
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("Graphic", 0);
            }
            else if (selected.name == "Item 1: Fast")
            {
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("Graphic", 1);
            }
            else if (selected.name == "Item 2: Simple")
            {
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("Graphic", 2);
            }
            else if (selected.name == "Item 3: Good")
            {
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("Graphic", 3);
            }
            else if (selected.name == "Item 4: Beautiful")
            {
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("Graphic", 4);
            }
            else if (selected.name == "Item 5: Fantastic")
            {
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("Graphic", 5);
            }
        }
    }
    /// <summary>
    /// The "sound" key holds 0 for on and 1 for off. "Volume" copies the slider to the SoundManager
    /// audio source and saves it; from mission 5 on, a volume of exactly 0 also hides the bird
    /// ambience.
    /// </summary>
    public void SoundControl(string soundaction)
    {
        if (soundaction == "On")
        {
            AudioBirdVoice.SetActive(true);
            SoundManager.Instance.StartGamePlaySound();
            PlayerPrefs.SetInt("sound", 0);
        }
        else if (soundaction == "Off")
        {
            AudioBirdVoice.SetActive(false);
            SoundManager.Instance.StopGamePlaySound();
            PlayerPrefs.SetInt("sound", 1);
        }
        else if (soundaction == "Volume")
        {
            SoundManager.Instance.audio_source.volume = Volumeslider.value;
            PlayerPrefs.SetFloat("Volume", Volumeslider.value);
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                if (Volumeslider.value == 0)
                {
                    AudioBirdVoice.SetActive(false);
                }
                else
                {
                    AudioBirdVoice.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Applies the saved "sound" state at scene start; a missing key counts as 0, which is on. The
    /// bird ambience is only touched from mission 5 on.
    /// </summary>
    public void setGamePlaySound()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            SoundManager.Instance.audio_source.enabled = true;
            SoundManager.Instance.StartGamePlaySound();
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                AudioBirdVoice.SetActive(true);
            }

        }
        else
        {
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                AudioBirdVoice.SetActive(false);
            }
            SoundManager.Instance.StopGamePlaySound();
        }
    }

    /// <summary>
    /// Appends the current children without clearing first, so each call adds them again; Start
    /// calls it once, right after the lists are created.
    /// </summary>
    public void AddItemsIntoLists()
    {
        for (int i = 0; i < WoodsParent.transform.childCount; i++)
        {
            WoodList.Add(WoodsParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < FibersParent.transform.childCount; i++)
        {
            FiberList.Add(FibersParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < StonesParent.transform.childCount; i++)
        {
            StoneList.Add(StonesParent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Logs the tag of every object still in the three lists; FindDistance removes objects from
    /// these lists, so the output shrinks after picks.
    /// </summary>
    public void CheckAllLists()
    {
        foreach (GameObject i in WoodList)
        {
            print(i.tag);
        }
        foreach (GameObject i in StoneList)
        {
            print(i.tag);
        }
        foreach (GameObject i in FiberList)
        {
            print(i.tag);
        }
    }
    /// <summary>
    /// Invoked 1.2 seconds after Start and checks the mission again, so it only hides the canvas
    /// and story panel if the player is still at mission 0.
    /// </summary>
    public void startupvideo()
    {
        if (PlayerPrefs.GetInt("Mission") == 0)
        {
            Canvess.SetActive(false);
            StoryPannel.SetActive(false);
        }
    }
    /// <summary>
    /// Once "AllCounter" reaches quantity, clears missionflag, zeroes "AllCounter", shows
    /// TaskDoneDlg and stores the next mission index. Example: at mission 15 with "AllCounter" 5
    /// and quantity 5, mission 16 is saved while the scene keeps mission 15's objects until the
    /// next load.
    /// </summary>
    public void MissionsHandler(int quantity)
    {
        
        if (PlayerPrefs.GetInt("AllCounter", 0) >= quantity)
        {
            
            missionflag = false;
            PlayerPrefs.SetInt("AllCounter", 0);
            TaskDoneDlg.SetActive(true);
            PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
            print("Task Complete");
        }
    }
    /// <summary>
    /// The order matters: the mission child is looked up with the old index before "Mission" is
    /// incremented on the last line. The 10 apples are removed, "Hunger" is stored as 100, the
    /// inventory is saved after 1 second and the scene transition starts after 5 seconds.
    /// </summary>
    public void mission2handlefunc()
    {
        listitem = new string[] { "Apple" };
        listitemamount = new int[] { 10 };
        HandleInventoryToCraftThings(listitem, listitemamount);
        Canvess.SetActive(false);
        Missions.GetChild(PlayerPrefs.GetInt("Mission")).GetChild(1).gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Hunger", 100f);
        Invoke("UpdateInventoryUser", 1f);
        Invoke("EndResultNextMission", 5f);
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
    }
    /// <summary>
    /// Same sequence as mission 2 with 4 coconuts and "Thirst" stored as 100, plus
    /// AnimationSoundPlay after 2 seconds.
    /// </summary>
    public void mission3handlefunc()
    {
        listitem = new string[] { "Coconut" };
        listitemamount = new int[] { 4 };
        HandleInventoryToCraftThings(listitem, listitemamount);
        Canvess.SetActive(false);
        Missions.GetChild(PlayerPrefs.GetInt("Mission")).GetChild(1).gameObject.SetActive(true);
        Invoke("AnimationSoundPlay", 2f);
        PlayerPrefs.SetFloat("Thirst", 100f);
        Invoke("UpdateInventoryUser", 1f);
        Invoke("EndResultNextMission", 5f);
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
    }
    /// <summary>
    /// Enables the AudioSource under mission 3's end object; the index 3 is fixed, matching the
    /// only caller, mission3handlefunc.
    /// </summary>
    void AnimationSoundPlay()
    {
        Missions.GetChild(3).GetChild(1).GetChild(0).GetComponent<AudioSource>().enabled = true;
    }
    /// <summary>
    /// Opens the inventory, shows the tab bar for the next Update sync, and loads the portrait
    /// "Characters/" plus the active model index plus one. Example: model 2 active loads
    /// "Characters/3".
    /// </summary>
    public void ActiveInventoryDlg()
    {
        GamePlaying();
        SoundManager.Instance.ButtonSound();
        InventoryPannel.GetComponent<Inventory>().openInventory();
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(true);
        flaghandlebuttons = true;
        for (int i = 0; i < PlayerModels.Length; i++)
        {
            if (PlayerModels[i].activeSelf)
            {
                CharacterImage.sprite = Resources.Load<Sprite>("Characters/" + (i+1));
            }
        }
    }
    /// <summary>
    /// Restores tools from PlayerPrefs and sets each fire-button child's fill to the remaining
    /// uses. Children 1 to 4 of "Button-Fire" are knife, bow, axe and pickaxe. Example:
    /// "KnifeCount" 1 gives (3 - 1) / 3, about 0.67; a count of 0 gives 1, which the formula would
    /// also give.
    /// </summary>
    public void WeaponStates() 
    {
        if (PlayerPrefs.GetString("AxeHave") == "Yes")
        {
            axeflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("AxeCount",0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (5 - PlayerPrefs.GetInt("AxeCount", 0))/5f;
            }
            
        }
        if (PlayerPrefs.GetString("PickAxeHave") == "Yes")
        {
            pickaxeflag = true; 
            setweapons();
            if (PlayerPrefs.GetInt("PickAxeCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (5 - PlayerPrefs.GetInt("PickAxeCount"))/5f;
            }
           
        }
        if (PlayerPrefs.GetString("KnifeHave") == "Yes")
        {
            knifflag = true;
            setweapons();
            if(PlayerPrefs.GetInt("KnifeCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (3 - PlayerPrefs.GetInt("KnifeCount", 0))/3f;
            }
          
        }
        if (PlayerPrefs.GetString("BowHave") == "Yes")
        {
            bowflag = true;
            setweapons();
            if(PlayerPrefs.GetInt("BowCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = (4 - PlayerPrefs.GetInt("BowCount", 0))/4f;
            }
            
        }
    }

    /// <summary>
    /// Adds item 16 three times, one at a time, through addit.
    /// </summary>
    void add()
    {
        addit.addItemToInventory(16, 1);
        addit.addItemToInventory(16, 1);
        addit.addItemToInventory(16, 1);
    }
    /// <summary>
    /// Closes the inventory, shows the crafting dialog and the tab bar, and refreshes the
    /// ingredient counts for the current recipe.
    /// </summary>
    public void CraftPanelActive()
    {
        GamePlaying();
        SoundManager.Instance.ButtonSound();
        InventoryPannel.GetComponent<Inventory>().closeInventory();
        CraftDlg.SetActive(true);
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(true);
        flaghandlebuttons = true;
        setitemavailble();
    }
    /// <summary>
    /// Hides the crafting dialog together with the tab bar.
    /// </summary>
    public void CraftPanelDisable()
    {
        SoundManager.Instance.ButtonSound();
        CraftDlg.SetActive(false);
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(false);
    }
    /// <summary>
    /// Expects the pressed button's parent to hold the recipe buttons followed by four more
    /// children, with child 14 holding one detail panel per recipe in the order tested below. The
    /// loop hides detail panels and button highlights for indexes below childCount - 4, then shows
    /// the pressed button's highlight and the detail panel for ItemName. Example: 18 children cover
    /// indexes 0 to 13, and "Axe" shows detail 0. An unknown name leaves everything hidden.
    /// </summary>
    public void CraftItemDesicion(string ItemName)
    {
        SoundManager.Instance.ButtonSound();
        CraftItemName = ItemName;
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        for (int i = 0; i < selected.transform.parent.childCount - 4; i++)
        {
            selected.transform.parent.GetChild(14).GetChild(i).gameObject.SetActive(false);
            selected.transform.parent.GetChild(i).GetChild(0).gameObject.SetActive(false);
            if (ItemName== "Axe")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(0).gameObject.SetActive(true);
            }
            else if(ItemName== "PickAxe")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(1).gameObject.SetActive(true);
            }
            else if (ItemName == "Knife")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(2).gameObject.SetActive(true);
            }
            else if (ItemName == "StorageBox")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(3).gameObject.SetActive(true);
            }
            else if (ItemName == "Shelter")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(4).gameObject.SetActive(true);
            }
            else if (ItemName == "Campfire")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(5).gameObject.SetActive(true);
            }
            else if (ItemName == "Rope")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(6).gameObject.SetActive(true);
            }
            else if (ItemName == "WoodBoard")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(7).gameObject.SetActive(true);
            }
            else if (ItemName == "Bow")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(8).gameObject.SetActive(true);
            }
            else if (ItemName == "TanningRack")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(9).gameObject.SetActive(true);
            }
            else if (ItemName == "ThickClothes")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(10).gameObject.SetActive(true);
            }
            else if (ItemName == "Clothes")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(11).gameObject.SetActive(true);
            }
            else if (ItemName == "Boat")
            {
                selected.transform.GetChild(0).gameObject.SetActive(true);
                selected.transform.parent.GetChild(14).GetChild(12).gameObject.SetActive(true);
            }
        }
        setitemavailble();
    }
    /// <summary>
    /// Counts the inventory into the counters, fills the four labels for the selected recipe
    /// (defaulting to "Axe"), then zeroes the counters so the next count starts from zero. Example:
    /// for "Knife" the labels show wood, metal and fiber, and the fourth is blank.
    /// </summary>
    public void setitemavailble()
    {
        CountTotalitems();
        if (CraftItemName == null)
        {
            CraftItemName = "Axe";
        }
        if (CraftItemName == "Axe")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "PickAxe")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Knife")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "StorageBox")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = ropecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Shelter")
        {
            ItemAvail[0].text = woodcount.ToString(); ;
            ItemAvail[1].text = rawhidecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = ropecount.ToString();
        }
        else if (CraftItemName == "Campfire")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = stonecount.ToString();
            ItemAvail[3].text = ropecount.ToString();
        }
        else if (CraftItemName == "Rope")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = string.Empty;
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "WoodBoard")
        {
            ItemAvail[0].text = woodcount.ToString(); 
            ItemAvail[1].text = string.Empty;
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Bow")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = ropecount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "TanningRack")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "ThickClothes")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = leathercount.ToString();
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Clothes")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = thickclothecount.ToString();
            ItemAvail[2].text = leathercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Boat")
        {
            ItemAvail[0].text = woodboardcount.ToString();
            ItemAvail[1].text = ropecount.ToString();
            ItemAvail[2].text = screwcount.ToString();
            ItemAvail[3].text = thickclothecount.ToString();
        }
        ResetAllCounter();
    }
    /// <summary>
    /// Hides the notification dialog and every child of it, so the next message starts with only
    /// the child it switches on.
    /// </summary>
    public void ErrorDlg()
    {
        ItemCraftNotificationdlg.SetActive(false);
        for (int i = 0; i < ItemCraftNotificationdlg.transform.childCount; i++)
        {
            ItemCraftNotificationdlg.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Flow: count resources, check the mission-9 and mission-21 task goals, then for the selected
    /// recipe check the mission gate, the ingredient amounts and, for tools and structures, whether
    /// it is already owned. On success the ingredients are removed and the result is granted; each
    /// failure shows one notification child that ErrorDlg hides 2 seconds later.
    /// </summary>
    public void CraftingItems()
    {
        SoundManager.Instance.ButtonSound();
        CountTotalitems();
        // ropecount is the count before this craft, so the +1 includes the rope about to be made.
        // Example: 4 ropes and 3 fibers give 4 + 1 = 5, so OpenTaskDone runs 1.7 seconds later.
        // This check runs before the CraftItemName default is applied.
        if (PlayerPrefs.GetInt("Mission") == 9)
        {
            if (ropecount + 1 >= 5 && CraftItemName == "Rope" && fibercount >= 3)
            {
                Invoke("OpenTaskDone", 1.7f);
            }
        }
        // Same pattern for mission 21: making the fifth thick clothes, with enough leather and
        // fiber, completes the mission.
        if (PlayerPrefs.GetInt("Mission") == 21)
        {
            if (thickclothecount + 1 >= 5 && CraftItemName == "ThickClothes" && leathercount >= 3 && fibercount >= 2)
            {
                Invoke("OpenTaskDone", 1.7f);
            }
        }

        if (CraftItemName == null)
        {
            CraftItemName = "Axe";
        }
        // Tool branches share one shape. Below the mission gate, child 7 shows with a text
        // message; with too few ingredients, child 0 shows; if the tool is already owned, child 1
        // shows.
        if (CraftItemName == "Axe")
        {
            if (PlayerPrefs.GetInt("Mission")>=5) {

                if (woodcount >= 5 && stonecount >= 3 && fibercount >= 2)
                {
                    if (!axeflag)
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 5, 3, 2 };
                        // Removes the ingredients, saves the inventory 1 second later (after this
                        // frame's destroyed stacks are gone), resets the craft button fill to 0
                        // for CraftButtonFill to animate, sets the axe fire button to full, and
                        // records ownership in the flag and the "AxeHave" key.
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        axeflag = true;
                        PlayerPrefs.SetString("AxeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "PickAxe")
        {
            // The pickaxe is gated at mission 6 and uses 3 wood, 5 stone and 2 fiber.
            if (PlayerPrefs.GetInt("Mission") >= 6)
            {
                if (woodcount >= 3 && stonecount >= 5 && fibercount >= 2)
                {
                    if (!pickaxeflag)
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 3, 5, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        pickaxeflag = true;
                        PlayerPrefs.SetString("PickAxeHave", "Yes");
                       
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                    
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
                print("Axe Not Craft");
            }
        }
        else if (CraftItemName == "Knife")
        {
            // The knife is gated at mission 13 and uses 2 each of wood, metal and fiber.
            if (PlayerPrefs.GetInt("Mission") >= 13)
            {
                if (woodcount >= 2 && metalcount >= 2 && fibercount >= 2)
                {
                    if (!knifflag)
                    {
                        listitem = new string[] { "Wood", "Metal", "Fiber" };
                        listitemamount = new int[] { 2, 2, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        knifflag = true;
                        PlayerPrefs.SetString("KnifeHave", "Yes");
                        
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                    
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Bow")
        {
            // The bow is gated at mission 17 and uses 10 wood, 5 rope and 5 metal.
            if (PlayerPrefs.GetInt("Mission") >= 17)
            {
                if (woodcount >= 10 && ropecount >= 5 && metalcount >= 5)
                {
                    if (!bowflag)
                    {
                        listitem = new string[] { "Wood", "Rope", "Metal" };
                        listitemamount = new int[] { 10, 5, 5 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        bowflag = true;
                        PlayerPrefs.SetString("BowHave", "Yes");
                       
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                    
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {

                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Rope")
        {
            // Rope has no ownership limit: every craft from mission 9 on turns 3 fiber into one
            // item 42.
            if (PlayerPrefs.GetInt("Mission") >= 9)
            {

                if (fibercount >= 3)
                {
                    listitem = new string[] { "Fiber" };
                    listitemamount = new int[] { 3 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(42, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "ThickClothes")
        {
            // From mission 21 on, 3 leather and 2 fiber make one item 44, with no limit on how
            // many are made.
            if (PlayerPrefs.GetInt("Mission") >= 21)
            {

                if (leathercount >= 3 && fibercount >= 2)
                {
                    listitem = new string[] { "Leather", "Fiber" };
                    listitemamount = new int[] { 3, 2 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(44, 1);

                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "WoodBoard")
        {

            // From mission 27 on, 5 wood make one item 47.
            if (PlayerPrefs.GetInt("Mission") >= 27)
            {
                if (woodcount >= 5)
                {
                    listitem = new string[] { "Wood" };
                    listitemamount = new int[] { 5 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(47, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
            
        }
        else if (CraftItemName == "StorageBox")
        {
            // Built at most once per save, keyed by "Storagebox"; if the key already exists,
            // notification child 2 shows. Building it also completes the mission through
            // OpenTaskDone.
            if (PlayerPrefs.GetInt("Mission") >= 11)
            {
                if (woodcount >= 10 && ropecount >= 5 && fibercount >= 5)
                {
                    if (!PlayerPrefs.HasKey("Storagebox"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Fiber" };
                        listitemamount = new int[] { 10, 5, 5 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);

                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Storagebox", "Done");
                        StorageBox.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Shelter")
        {
            // Built once, keyed by "Shelter", from mission 14 with 10 wood, 10 rope, 10 fiber and
            // 4 rawhide; it also completes the mission.
            if (PlayerPrefs.GetInt("Mission") >= 14)
            {
                if (woodcount >= 10 && ropecount >= 10 && fibercount >= 10 && rawhidecount >= 4)
                {
                    if (!PlayerPrefs.HasKey("Shelter"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Fiber", "Rawhide" };
                        listitemamount = new int[] { 10, 10, 10, 4 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);

                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Shelter", "Done");
                        Shelter.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Campfire")
        {
            // Built once, keyed by "Campfire", from mission 12 with 10 wood, 3 rope, 5 metal and
            // 10 stone; it also completes the mission.
            if (PlayerPrefs.GetInt("Mission") >= 12)
            {
                if (woodcount >= 10 && ropecount >= 3 && metalcount >= 5 && stonecount >= 10)
                {
                    if (!PlayerPrefs.HasKey("Campfire"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Metal", "Stone" };
                        listitemamount = new int[] { 10, 3, 5, 10 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Campfire", "Done");
                        Campfire.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
                print("Campfire Not Craft");
            }
        }
        else if (CraftItemName == "TanningRack")
        {
            // Built once, keyed by "Tanningrack", from mission 18; unlike the other structures, it
            // does not call OpenTaskDone.
            if (PlayerPrefs.GetInt("Mission") >= 18)
            {
                if (woodcount >= 3 && stonecount >= 5 && fibercount >= 2)
                {
                    if (!PlayerPrefs.HasKey("Tanningrack"))
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 3, 5, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Tanningrack", "Done");
                        TanningRack.SetActive(true);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Clothes")
        {
            // The order differs from the other recipes: ingredients are checked first, so a
            // shortfall shows child 0 even below mission 22, and a mission below 22 shows child 6.
            // The first craft writes "Clothes1" and the second writes "Clothes"; once "Clothes"
            // exists, further attempts show child 2.
            if (leathercount >= 10 && fibercount >= 20 && thickclothecount >= 20)
            {
                if (!PlayerPrefs.HasKey("Clothes"))
                {
                    if (PlayerPrefs.GetInt("Mission") >= 22)
                    {
                        listitem = new string[] { "Leather", "Fiber", "Thickclothes" };
                        listitemamount = new int[] { 10, 20, 20 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        if (PlayerPrefs.HasKey("Clothes1"))
                        {
                            PlayerPrefs.SetString("Clothes", "Done");
                        }
                        else
                        {
                            PlayerPrefs.SetString("Clothes1", "Done");
                        }
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(6).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                NotifcationText.text = "首先完成关卡再制造 ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Boat")
        {
            
            // The boat has no mission gate; it needs 200 wood boards, 100 rope, 30 thick clothes
            // and 100 screws and is built once, keyed by "Boat".
            if (woodboardcount >= 200 && ropecount >= 100 && thickclothecount >= 30 && screwcount >= 100)
            {
                if (!PlayerPrefs.HasKey("Boat"))
                {
                    listitem = new string[] { "WoodBoard", "Rope", "Thickclothes", "Screw" };
                    listitemamount = new int[] { 200, 100, 30, 100 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0f;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    PlayerPrefs.SetString("Boat", "Done");
                    Boat.SetActive(true);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                Invoke("ErrorDlg", 2f);
            }
        }
        // After any branch, the tool flags are pushed to the weapons, the counters are zeroed, and
        // the labels are refreshed. The reset has to come before setitemavailble, because
        // CountTotalitems adds to existing values; without it, 5 wood would show as 10.
        setweapons();
        ResetAllCounter();
        setitemavailble();
    }
    /// <summary>
    /// Every end of frame adds 0.05 to the craft button fill and runs again until the fill equals
    /// 1. Image clamps fillAmount to 0–1, so from 0 it settles at 1 after about 20 frames; then the
    /// success child 3 shows and ErrorDlg is scheduled.
    /// </summary>
    IEnumerator CraftButtonFill()
    {
        yield return new WaitForEndOfFrame();
        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount += 0.05f;
        if (GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount != 1f)
        {
            StartCoroutine(CraftButtonFill());
        }
        else
        {
            ItemCraftNotificationdlg.transform.GetChild(3).gameObject.SetActive(true);
            Invoke("ErrorDlg", 2f);
        }
    }
    /// <summary>
    /// Only ever sets haveWeapon to true, matching by exact object name; HandleGuns clears it.
    /// </summary>
    public void setweapons()
    {
        foreach (WeaponBehavior wp in weaponBehaviors)
        {
            if (axeflag && wp.name == "Axe")
            {
                wp.haveWeapon = true;
            }
            else if(pickaxeflag && wp.name == "PickAxe")
            {
                wp.haveWeapon = true;
            }
            else if (knifflag && wp.name == "Knife")
            {
                wp.haveWeapon = true;
            }
            else if (bowflag && wp.name == "Bow")
            {
                wp.haveWeapon = true;
            }
        }
    }
    /// <summary>
    /// Clears haveWeapon on every weapon whose object name equals name exactly.
    /// </summary>
    public void HandleGuns(string name)
    {
        foreach (WeaponBehavior wp in weaponBehaviors)
        {
            if (wp.name == name)
            {
                wp.haveWeapon = false;
            }
        }
    }
    /// <summary>
    /// Acts on the item held in the static DragItem.temp. Children 3 and 4 of the inventory panel
    /// are hidden when this use empties a stack of 1, and otherwise switched off and on again.
    /// </summary>
    public void HandleConsumeItems(string Type)
    {
        if (!PlayerPrefs.HasKey("Tutorial2"))
        {
            InvArrowTutorial.SetActive(false);
            ConArrowTutorial.SetActive(false);
        }
        string itemName = DragItem.temp.itemName;

        if (DragItem.temp.itemValue - 1 == 0)
        {
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
        }
        else
        {
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(true);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(true);
        }
        if (Type == "Consume")
        {
            // One apple is removed when hungerPoints minus 2 is above 0 or health is below 100.
            // Hunger is then changed by -5, or by the negated current value when hungerPoints
            // minus 2 is not above 0. Example: hungerPoints 1.5 gives -0.5, so UpdateHunger(-1.5)
            // is called. Health below 100 also heals 5.
            if (DragItem.temp.itemName == "Apple")
            {
                if ((fps.hungerPoints - 2) > 0 || fps.hitPoints < 100f)
                {
                    listitem = new string[] { itemName };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.EatingSoundfun();
                }
                if ((fps.hungerPoints - 2) > 0)
                {
                    fps.UpdateHunger(-5);
                }
                else
                {
                    fps.UpdateHunger(-fps.hungerPoints);
                }
                if (fps.hitPoints < 100f)
                {
                    fps.HealPlayer(5f);
                }
            }
            else if (DragItem.temp.itemName == "Coconut")
            {
                if ((fps.thirstPoints - 2) > 0)
                {
                    listitem = new string[] { itemName };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.DrinkingSoundfun();
                }
                if ((fps.thirstPoints - 2) > 0)
                {
                    fps.UpdateThirst(-5);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
            }
            else if (DragItem.temp.itemName == "CookedMeat")
            {
                if ((fps.hungerPoints - 2) > 0 || fps.hitPoints < 100f || (fps.thirstPoints - 2) > 0)
                {
                    listitem = new string[] { itemName };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.EatingSoundfun();
                }
                if ((fps.hungerPoints - 2) > 0)
                {
                    fps.UpdateHunger(-50);
                }
                else
                {
                    fps.UpdateHunger(-fps.hungerPoints);
                }
                if ((fps.thirstPoints - 2) > 0)
                {
                    fps.UpdateThirst(-20);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
                if (fps.hitPoints < 100f)
                {
                    fps.HealPlayer(50f);
                }
            }
        }
        else if (Type == "Delete")
        {
            SoundManager.Instance.ButtonSound();
            listitem = new string[] { itemName };
            listitemamount = new int[] { DragItem.temp.itemValue };
            HandleInventoryToCraftThings(listitem, listitemamount);

            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
        }
        // The save runs 1 second later so it reads the slots after this frame's destroyed item
        // objects are gone.
        Invoke("UpdateInventoryUser", 1f);
    }
    /// <summary>
    /// For each name, walks the slots in order and takes from matching stacks until the requested
    /// amount is used. A stack no larger than the remaining amount is destroyed; a larger one is
    /// reduced. Example: needing 5 wood with stacks 3 and 4, the first is destroyed leaving 2, and
    /// the second drops to 2. Destroy takes effect at the end of the frame, so a count made in the
    /// same frame still sees the removed stack.
    /// </summary>
    public void HandleInventoryToCraftThings(string[] Items, int[] Itemsamount)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            int a = Itemsamount[i];
            for (int j = 0; j < InventoryPannel.transform.GetChild(1).childCount; j++)
            {
                Transform t_item = InventoryPannel.transform.GetChild(1).GetChild(j);
                if (t_item.childCount != 0 && t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == Items[i] && a > 0)
                {
                    if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue <= a)
                    {

                        a -= t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                        Destroy(t_item.GetChild(0).gameObject);
                    }
                    else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue > a)
                    {
                        int rem = a;
                        a -= t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                        t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue -= rem;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds every occupied slot's stack size to the counter for its exact item name; names not
    /// listed are ignored. Because it adds rather than assigns, ResetAllCounter must run before
    /// each count.
    /// </summary>
    public void CountTotalitems()
    {
        for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
        {
            Transform t_item = InventoryPannel.transform.GetChild(1).GetChild(i);
            if (t_item.childCount != 0)
            {
                if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Bread")
                {
                    BreadCount = BreadCount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Wood")
                {
                    woodcount = woodcount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Stone")
                {
                    stonecount = stonecount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Rope")
                {
                    ropecount = ropecount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Rawhide")
                {
                    rawhidecount = rawhidecount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Metal")
                {
                    metalcount = metalcount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Fiber")
                {
                    fibercount = fibercount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Leather")
                {
                    leathercount = leathercount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Thickclothes")
                {
                    thickclothecount = thickclothecount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "WoodBoard")
                {
                    woodboardcount = woodboardcount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Screw")
                {
                    screwcount = screwcount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Meat")
                {
                    meatcount = meatcount + t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
            }
        }
    }
    /// <summary>
    /// Loads the "InventoryStorage" asset from Resources if none is assigned, replaces its list
    /// with the current slot items in slot order, and then saves them.
    /// </summary>
    public void UpdateInventoryUser()
    {
        if (inventStroage == null)
        {
            inventStroage = Resources.Load<ItemDataBaseList>("InventoryStorage");
        }
        inventStroage.itemList.Clear();
        for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
        {
            Transform t_item = InventoryPannel.transform.GetChild(1).GetChild(i);
            if (t_item.childCount != 0)
            {
                itemValue.Add(t_item.GetChild(0).GetComponent<ItemOnObject>().item);
                inventStroage.itemList.Add(t_item.GetChild(0).GetComponent<ItemOnObject>().item);
            }
        }
        SaveInventoryData();
    }
    /// <summary>
    /// JsonHelper.ToJson turns the item array into one string stored under "DataInventory";
    /// PlayerPrefs.Save writes it to disk immediately.
    /// </summary>
    public void SaveInventoryData()
    {
        string JsonInventory = JsonHelper.ToJson(inventStroage.itemList.ToArray());
        PlayerPrefs.SetString("DataInventory", JsonInventory);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Reads the saved inventory back and only logs each item's description; OfType&lt;Item&gt;
    /// drops null entries.
    /// </summary>
    public void ReturnInventoryData()
    {
        string jsonString = PlayerPrefs.GetString("DataInventory");
        Item[] datas = JsonHelper.FromJson<Item>(jsonString);
        List<Item> results = datas.OfType<Item>().ToList();
        foreach (Item r in results)
        {
            Debug.Log("Got: " + r.itemDesc);
        }
    }
    /// <summary>
    /// Zeroes every counter that CountTotalitems adds to.
    /// </summary>
    public void ResetAllCounter()
    {
        BreadCount = 0;
        woodcount = 0;
        stonecount = 0;
        ropecount = 0;
        rawhidecount = 0;
        metalcount = 0;
        leathercount = 0;
        fibercount = 0;
        thickclothecount = 0;
        woodboardcount = 0;
        screwcount = 0;
        meatcount = 0;
    }
    /// <summary>
    /// Sets both static flags when an item on the ground is picked up.
    /// </summary>
    public void PickupItemOnGround()
    {
        dailyrewardflg = true;
        pickupitemflag = true;
    }
    /// <summary>
    /// Logs the name of the item in slot no; the slot must hold an item, or GetChild(0) throws.
    /// </summary>
    public void ItemDetailOnClick(int no)
    {
        Transform t_item = InventoryPannel.transform.GetChild(1).GetChild(no);
        print(t_item.GetChild(0).GetComponent<ItemOnObject>().item.itemName);
    }

    /// <summary>
    /// Shows the fade background and loads the next scene 1.5 seconds later.
    /// </summary>
    public void EndResultNextMission()
    {
        Fadebackground.SetActive(true);
        Invoke("loadscene", 1.5f);
    }
    /// <summary>
    /// A "LastMission" of 25 returns to "MainMenu". Otherwise, when
    /// EndPointsController.tutorialscenefor is 1 and "TutorialScene" is still "Yes", the tutorial
    /// scene loads once and the key becomes "No". Everything else reloads "GamePlay".
    /// </summary>
    public void loadscene()
    {
        if (PlayerPrefs.GetInt("LastMission") == 25)
        {
            StartCoroutine(LoadingFun("MainMenu"));
        }
        else if (EndPointsController.tutorialscenefor == 1 && PlayerPrefs.GetString("TutorialScene","Yes")=="Yes")
        {
            StartCoroutine(LoadingFun("TutorialScene"));
            PlayerPrefs.SetString("TutorialScene", "No");
        }
        else
        {
            StartCoroutine(LoadingFun("GamePlay"));
        }
    }

    /// <summary>
    /// Random.Range with int bounds returns 1 to 5, which picks both the hint text and the
    /// "Loading/N" image. The async progress stops at 0.9 until the scene activates, so dividing by
    /// 0.9 fills the bar. Example: progress 0.45 shows half.
    /// </summary>
    IEnumerator LoadingFun(string SceneName)
    {
        int a = Random.Range(1, 6);
        HintsLoading(a);
        LoadingImage.sprite = Resources.Load<Sprite>("Loading/" + a);
        LoadingImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AsyncOperation async = SceneManager.LoadSceneAsync(SceneName);
        while (!async.isDone)
        {
            float progress = Mathf.Clamp01(async.progress / 0.9f);
            LoadingFill.fillAmount = progress;
            yield return null;
        }
    }
    /// <summary>
    /// If the inventory can add the item to an existing stack, only its storage is refreshed.
    /// Otherwise a new slot is used while ItemsInInventory.Count is below width × height (for
    /// example 6 × 4 = 24 slots); when full, the full-inventory notice shows and nothing is added.
    /// </summary>
    public void additeminventory(int itemid, int itemvalue)
    {
        if (_inventory.checkIfItemAllreadyExist(itemid, itemvalue))
        {
            _inventory.updateDataBaseStroage();
        }
        else
        {
            if (_inventory.ItemsInInventory.Count < (_inventory.width * _inventory.height))
            {
                _inventory.addItemToInventory(itemid, itemvalue);
                _inventory.updateItemList();
                _inventory.stackableSettings();
            }
            else
            {
                InventoryFullDialoug();
            }
        }
    }
    /// <summary>
    /// Every video reward uses the fixed placement id "45".
    /// </summary>
    public void WatchVideoAdded(string actions)
    {
        RewardVideoAD("45", actions);
    }
    /// <summary>
    /// "Open" hides the inventory and crafting panels, shows the shop, hides its remove-ads entries
    /// and runs the shop ad logic; any other value closes the shop and the tab bar.
    /// </summary>
    public void InAppHandler(string act)
    {
        SoundManager.Instance.ButtonSound();
        if (act == "Open")
        {
            InventoryPannel.gameObject.SetActive(false);
            CraftDlg.SetActive(false);
            flaghandlebuttons = true;
            InappDialoug.SetActive(true);

              HideRemoveAds();
            GameShop();
        }
        else
        {
            InappDialoug.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// With GGInt "1", "2" or "3", the reward is granted only when SoundManager's callback reports
    /// true, and GGIsReward is cleared only then. With any other GGInt, the reward is granted at
    /// once without a video.
    /// </summary>
    public void RewardVideoAD(string JLid, string actions)
    {
        if (SoundManager.GGInt == "1" || SoundManager.GGInt == "2" || SoundManager.GGInt == "3")
        {
            SoundManager.GGIsReward = true;
            androidToast1();
            SoundManager.Instance.androidGGshipin(JLid, delegate (bool callback)
            {
                Debug.Log("点击成功1");
                if (callback)
                {
                    WatchVideoAdded2(actions);
                    Debug.Log("获得奖励成功");
                    SoundManager.GGIsReward = false;
                }
            });
        }
        else
        {
            WatchVideoAdded2(actions);
        }
    }
    /// <summary>
    /// The three toast methods each call a method of the same name on the current Android activity,
    /// with no arguments.
    /// </summary>
    public void androidToast()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("Toast");
    }
    public void androidToast1()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("Toast1");
    }
    public void androidToast2()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("Toast2");
    }
    /// <summary>
    /// Grants a video reward: thirst -20, hunger -20 (each falling back to the negated current
    /// value near zero), 10 healing when health is below 100, or one item 41. An unknown action
    /// only plays the toast and the button sound.
    /// </summary>
    public void WatchVideoAdded2(string actions)
    {
        try
        {
            Debug.Log("广告点击" + actions);
            androidToast2();
            SoundManager.Instance.ButtonSound();
            if (actions == "Thirst")
            {
                if ((fps.thirstPoints - 2) > 0)
                {
                    fps.UpdateThirst(-20);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
            }
            else if (actions == "Hunger")
            {
                if ((fps.hungerPoints - 2) > 0)
                {
                    fps.UpdateHunger(-20);
                }
                else
                {
                    fps.UpdateHunger(-fps.hungerPoints);
                }
            }
            else if (actions == "Health")
            {
                if (fps.hitPoints < 100f)
                {
                    fps.HealPlayer(10f);
                }
            }
            else if (actions == "Rawhide")
            {
                additeminventory(41, 1);
            }
        }
        catch (System.Exception)
        {

            throw;
        }

    }

    /// <summary>
    /// Uses Unity Ads directly, only when the network is reachable and LoadPlayAreaADs.toogle is
    /// true. The reward is applied right after Advertisement.Show returns. When no ad is ready or
    /// there is no network, a message is shown through notification child 7.
    /// </summary>
    public void WatchVideoAdded1(string actions)
    {
        try
        {
            SoundManager.Instance.ButtonSound();
            if (Application.internetReachability != NetworkReachability.NotReachable && LoadPlayAreaADs.toogle)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    if (actions == "Thirst")
                    {
                        if ((fps.thirstPoints - 2) > 0)
                    {
                        fps.UpdateThirst(-20);
                    }
                    else
                    {
                        fps.UpdateThirst(-fps.thirstPoints);
                    }
                    }
                    else if (actions == "Hunger")
                    {
                        if ((fps.hungerPoints - 2) > 0)
                    {
                        fps.UpdateHunger(-20);
                    }
                    else
                    {
                        fps.UpdateHunger(-fps.hungerPoints);
                    }
                    }
                    else if (actions == "Health")
                    {
                        if (fps.hitPoints < 100f)
                    {
                        fps.HealPlayer(10f);
                    }
                }
                    else if (actions == "Rawhide")
                    {
                        additeminventory(41, 1);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                    NotifcationText.text = "视频未准备";
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "目前没有网络";
                Invoke("ErrorDlg", 2f);
            }
        }
        catch (System.Exception)
        {

            throw;
        }

    }
    /// <summary>
    /// Grants purchase packs by name, one call per item type; unknown names grant nothing. Example:
    /// "Coconut2" adds 50 of item 37 in a single call.
    /// </summary>
    public void InappAdded1(string names)
    {
        if (names == "Apples")
        {
            additeminventory(36, 20);
        }
        else if (names == "Coconut1")
        {
            additeminventory(37, 20);
        }
        else if (names == "Coconut2")
        {
            additeminventory(37, 50);
        }
        else if (names == "Pack1")
        {
            additeminventory(36, 20);
            additeminventory(37, 30);
            additeminventory(49, 4);
        }
        else if (names == "Woods")
        {
            additeminventory(45, 20);
        }
        else if (names == "Stones")
        {
            additeminventory(43, 20);
        }
        else if (names == "Fibers")
        {
            additeminventory(38, 30);
        }
        else if (names == "Pack2")
        {
            additeminventory(45, 20);
            additeminventory(43, 20);
            additeminventory(38, 30);
            additeminventory(40, 20);
        }
        else if (names == "Metals")
        {
            additeminventory(40, 10);
        }
        else if (names == "CookedMeats")
        {
            additeminventory(49, 5);
        }
        else if (names == "RawHides")
        {
            additeminventory(41, 10);
        }
        else if (names == "Pack3")
        {
            additeminventory(40, 10);
            additeminventory(49, 10);
            additeminventory(41, 10);
            additeminventory(39, 5);
        }
    }
    /// <summary>
    /// Same product names as InappAdded1, with a toast first; some amounts are split over several
    /// calls. Example: "Coconut2" adds 20 + 20 + 10 = 50, and "Fibers" adds 20 + 10 = 30.
    /// </summary>
    public void InappAdded(string names)
    {

        androidToast();
        if (names == "Apples")
        {
            additeminventory(36, 20);
        }
        else if (names == "Coconut1")
        {
            additeminventory(37, 20);
        }
        else if (names == "Coconut2")
        {
            additeminventory(37, 20);
            additeminventory(37, 20);
            additeminventory(37, 10);
        }
        else if (names == "Pack1")
        {
            additeminventory(36, 20);
            additeminventory(37, 20);
            additeminventory(37, 10);
            additeminventory(49, 4);
        }
        else if (names == "Woods")
        {
            additeminventory(45, 20);
        }
        else if (names == "Stones")
        {
            additeminventory(43, 20);
        }
        else if (names == "Fibers")
        {
            additeminventory(38, 20);
            additeminventory(38, 10);
        }
        else if (names == "Pack2")
        {
            additeminventory(45, 20);
            additeminventory(43, 20);
            additeminventory(38, 20);
            additeminventory(40, 20);
        }
        else if (names == "Metals")
        {
            additeminventory(40, 10);
        }
        else if (names == "CookedMeats")
        {
            additeminventory(49, 5);
        }
        else if (names == "RawHides")
        {
            additeminventory(41, 10);
        }
        else if (names == "Pack3")
        {
            additeminventory(40, 10);
            additeminventory(49, 10);
            additeminventory(41, 10);
            additeminventory(39, 5);
        }
    }
    /// <summary>
    /// "Open" shows the task dialog and runs the GamePlaying ad logic; any other value hides it.
    /// </summary>
    public void TaskDialougFun(string work)
    {
        SoundManager.Instance.ButtonSound();
        if (work == "Open")
        {
            GamePlaying();
            TaskDlg.SetActive(true);

        }
        else
        {
            TaskDlg.SetActive(false);
        }
    }
    /// <summary>
    /// Two sibling tabs, "Mission" at index 0 and "DailyTask" at index 1; pressing one shows its
    /// own highlight and hides the other's.
    /// </summary>
    public void MissionTaskbutton()
    {
        SoundManager.Instance.ButtonSound();
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        if (selected.name == "Mission")
        {
            selected.transform.GetChild(0).gameObject.SetActive(true);
            selected.transform.parent.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        else if (selected.name == "DailyTask")
        {
            selected.transform.GetChild(0).gameObject.SetActive(true);
            selected.transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Repeats a nearest-object search up to number times and stops early if AllPoint runs out.
    /// Each pick is appended to distance_list and removed from AllPoint, so the source list shrinks
    /// for good. Example: distances 8, 3 and 5 with number 2 pick 3 first, then 5. Ties keep the
    /// earlier index, because only a strictly smaller distance replaces the current pick.
    /// </summary>
    public void FindDistance(List<GameObject> AllPoint, int number)
    {
        for (int j = 0; j < number && AllPoint.Count > 0; j++)
        {
            int index = 0;
            float distance = Vector3.Distance(AllPoint[0].transform.position, PlayerObj.transform.position);
            for (int i = 0; i < AllPoint.Count; i++)
            {
                if (Vector3.Distance(AllPoint[i].transform.position, PlayerObj.transform.position) < distance)
                {
                    distance = Vector3.Distance(AllPoint[i].transform.position, PlayerObj.transform.position);
                    index = i;

                }
            }
            distance_list.Add(AllPoint[index].transform);
            AllPoint.RemoveAt(index);
            print(distance + na);
        }
    }
    /// <summary>
    /// Logs the lists, moves the three nearest wood objects into distance_list and sets
    /// automoveflag.
    /// </summary>
    public void autocollection()
    {
        CheckAllLists();
        FindDistance(WoodList, 3);
        automoveflag = true;
    }
    /// <summary>
    /// Sets the mission title and story text for missions 1 to 25; any other index leaves them at
    /// their previous values. Missions 1 to 3 also replace the tap prompt. The task and help texts
    /// always get the same fixed hint, which DetailTaskHandler also uses for "Apple".
    /// </summary>
    public void TasklistHandler()
    {
        TapToContinueText.text = "点击继续";
        if (PlayerPrefs.GetInt("Mission", 0) == 1)
        {
            MissionTextButton.text = "帮助朋友游到岸边。";
            MissionTextDescription.text = "唉!你的船沉了，靠游泳幸免于难。四处寻找你的伴侣琳达，游到岸边救她。";
            StoryPannelText.text = MissionTextDescription.text;
            TapToContinueText.text = "教程";
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 2)
        {
            MissionTextButton.text = "收集(10)水果";
            MissionTextDescription.text = "教程关卡:收集苹果。";
            StoryPannelText.text = MissionTextDescription.text;
            TapToContinueText.text = "教程";
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 3)
        {
            MissionTextButton.text = "收集(4)椰子";
            MissionTextDescription.text = "教程关卡:-收集椰子。";
            StoryPannelText.text = MissionTextDescription.text;
            TapToContinueText.text = "教程";
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 4)
        {
            MissionTextButton.text = "到岛上去";
            MissionTextDescription.text = "附近有一个充满资源和野生动物的岛屿。沿着地图上显示的(此处给出颜色)点到达该岛。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 5)
        {
            MissionTextButton.text = "制作石斧，砍三棵树。";
            MissionTextDescription.text = "石斧是用来砍树的。为制作“石斧”收集(5)木材，(3)石头和(2)植物纤维。 ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 6)
        {
            MissionTextButton.text = "制作镐砍碎3块石头。";
            MissionTextDescription.text = "一把镐用来劈石头。为制作收集(3)木材、(5)石头和(2)植物纤维。 ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 7)
        {
            MissionTextButton.text = "收集20个水果。";
            MissionTextDescription.text = "在这个荒岛上，水果是生鲜食物和能量的重要来源。因为水果要在有苹果的灌木丛中生长，这样才能慢慢恢复你的健康。 ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 8)
        {
            MissionTextButton.text = "砍倒五棵树";
            MissionTextDescription.text = "嗨,生存!为了在岛上生存，你需要树木来建造小屋。砍树要用“石斧”。每把“石斧”都能砍成树。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 9)
        {
            MissionTextButton.text = "制作5根绳子";
            MissionTextDescription.text = "绳子是用来捆绑东西以便在岛上生存。绳子你需要找到纤维植物。每根绳子需要(3)纤维植物。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 10)
        {
            MissionTextButton.text = "打破10岩石.";
            MissionTextDescription.text = "想在这个荒岛上生存，你必须打破一些岩石!用“镐”劈石头。每一把‘镐’都能劈碎石头。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 11)
        {
            MissionTextButton.text = "建立一个储物箱";
            MissionTextDescription.text = "幸存者!在野岛的某个地方，你需要一个“储物箱”来储存东西。制作一个“储物箱”，收集(5)绳子、(5)纤维植物和(10)木材。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 12)
        {
            MissionTextButton.text = "建立一个篝火。";
            MissionTextDescription.text = "你一个人在岛上!要煮生肉和远离野生动物，你需要“篝火”。制作“篝火”收集(10)木材，(10)石头，(5)金属和(3)绳子。 ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 13)
        {
            MissionTextButton.text = "做一把刀，然后猎兔子";
            MissionTextDescription.text = "活下去是这个岛上的关键。刀是用来打猎的。用于收集(2)木材、(2)金属和(2)植物纤维。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 14)
        {
            MissionTextButton.text = "建立一个避难所";
            MissionTextDescription.text = "没有避难所，你无法在这个孤岛上生存。为了遮风挡雨，你需要收集(10)根绳子，(10)种植物纤维，(20)树木和(4)生皮。 ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 15)
        {
            MissionTextButton.text = "猎杀5只兔子";
            MissionTextDescription.text = "兔肉是一种简单的能量来源。猎兔子来补充能量。 ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 16)
        {
            MissionTextButton.text = "从鳄鱼的浪潮中幸存下来。";
            MissionTextDescription.text = "有时在岛上很难生存。制作一把刀会很有帮助，用它把你从鳄鱼手中救出来。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 17)
        {
            MissionTextButton.text = "制作弓箭和狩猎(5)鹿。";
            MissionTextDescription.text = "到处都是野生动物，你需要食物来生存!弓箭用于远距离狩猎。为此，你需要收集(10)木材，(5)绳子和(5)金属。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 18)
        {
            MissionTextButton.text = "做一个晒架，做(5)皮革。";
            MissionTextDescription.text = "在岛上，皮革是必不可少的!制革架是用来制革的。为此你需要收集10块木头和10根绳子。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 19)
        {
            MissionTextButton.text = "猎杀10只鹿 ";
            MissionTextDescription.text = "猎鹿时，你应该带弓箭或刀。在你的工艺物品中找到它或者制造一个新的。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 20)
        {
            MissionTextButton.text = "制作10皮革。";
            MissionTextDescription.text = "皮革被用来做厚衣服。为此，你需要收集生皮，并把它放在晒架。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 21)
        {
            MissionTextButton.text = "制作5件厚衣服。";
            MissionTextDescription.text = "厚衣服是用来做衣服的。为此，你需要收集(3)皮革和植物(3)纤维。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 22)
        {
            MissionTextButton.text = "给艾瑞克做衣服";
            MissionTextDescription.text = "细菌无处不在!为了保护你的皮肤免受虫子的侵害，你需要衣服。要得到衣服，收集(20)植物纤维，(10)皮革和(20)厚衣服。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 23)
        {
            MissionTextButton.text = "给索菲亚做衣服。";
            MissionTextDescription.text = "最后，你找到了索菲亚，你的伴侣!通过收集20种植物纤维，10种皮革和20件厚衣服来制作她的衣服。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 24)
        {
            MissionTextButton.text = "从狼群中幸存下来。";
            MissionTextDescription.text = "在这个寂静的岛上，狼是真正的挑战!让他们远离你。你应该制作一把刀或弓箭来拯救你自己。";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 25)
        {
            MissionTextButton.text = "收集5个螺丝。";
            MissionTextDescription.text = "海滨带来了螺丝。螺丝是用来造船的。按照地图上显示的(给这里颜色)点找到螺丝。";
            StoryPannelText.text = MissionTextDescription.text;
        }

        TaskTextDescription.text = "苹果!如果你在岛上饿了，就吃苹果。你可以在地上的绿色灌木丛下找到苹果。";
        HelpText.text = TaskTextDescription.text;
    }
    /// <summary>
    /// "Mission" opens its detail child and hides the task text. A resource button deselects every
    /// sibling from index 1 on (index 0 is skipped), highlights itself and opens the help dialog
    /// with the sprite "Hints/" plus its name, so sprite names must match the button names.
    /// </summary>
    public void DetailTaskHandler()
    {
        SoundManager.Instance.ButtonSound();
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        if (selected.name == "Mission")
        {
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.transform.parent.gameObject.SetActive(false);
        }
        else if (selected.name == "Apple")
        {
            for (int i = 1; i < selected.transform.parent.childCount; i++)
            {
                selected.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "苹果!如果你在岛上饿了，就吃苹果。你可以在地上的绿色灌木丛下找到苹果。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + selected.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (selected.name == "Coconut")
        {
            for (int i = 1; i < selected.transform.parent.childCount; i++)
            {
                selected.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "椰子!吃椰子解渴。你可以通过砍椰子树来得到椰子。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + selected.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (selected.name == "Fiber")
        {
            for (int i = 1; i < selected.transform.parent.childCount; i++)
            {
                selected.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "纤维!它有助于制造绳子。良好的纤维来源是在开阔的地面上。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + selected.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (selected.name == "Metal")
        {
            for(int i = 1; i < selected.transform.parent.childCount; i++)
            {
                selected.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "金属!为了生存，你需要金属来制作刀、篝火和弓箭。金属在岩石和山壁附近被发现。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + selected.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (selected.name == "Stone")
        {
            for (int i = 1; i < selected.transform.parent.childCount; i++)
            {
                selected.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "石头!用石头可以做木斧，镐和做箱子。通常在地面上或通过破碎岩石而发现的石头。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + selected.name);
            HelpText.text = TaskTextDescription.text;
        }
        else if (selected.name == "Wood")
        {
            for (int i = 1; i < selected.transform.parent.childCount; i++)
            {
                selected.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            selected.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "木头!木材有助于营火和储藏箱。你可以在地上找到木头，也可以砍树。";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + selected.name);
            HelpText.text = TaskTextDescription.text;
        }

    }
    /// <summary>
    /// Spin values 1 to 6 each grant one item of a fixed id, and any other value grants nothing;
    /// the key is deleted either way, so a spin is paid out once.
    /// </summary>
    public void SpinItemsAdd()
    {
        print(PlayerPrefs.GetInt("SpinValue"));
        if (PlayerPrefs.GetInt("SpinValue") == 1)
        {
            dailyrewardflg = false;
            additeminventory(36, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 2)
        {
            dailyrewardflg = false;
            additeminventory(46, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 3)
        {
            dailyrewardflg = false;
            additeminventory(37, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 4)
        {
            dailyrewardflg = false;
            additeminventory(45, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 5)
        {
            dailyrewardflg = false;
            additeminventory(43, 1);

        }
        else if (PlayerPrefs.GetInt("SpinValue") == 6)
        {
            dailyrewardflg = false;
            additeminventory(40, 1);
        }
        PlayerPrefs.DeleteKey("SpinValue");
    }
    /// <summary>
    /// "Skip" closes the story panel and restores timeScale to 1, "Pause" opens the pause dialog,
    /// "MainMenu" loads the menu at once, and "TaskDone" closes the dialog and starts the
    /// transition. Any other value closes the pause dialog and restores timeScale.
    /// </summary>
    public void GernericFun(string action)
    {
        SoundManager.Instance.ButtonSound();
        if (action == "Skip")
        {
            StoryPannel.SetActive(false);
            Time.timeScale = 1;
        }
        else if (action == "Pause")
        {
            PasueDlg.SetActive(true);
            GamePause();
        }
        else if (action == "MainMenu")
        {
            StartCoroutine(LoadingFun("MainMenu"));
        }
        else if (action == "TaskDone")
        {
            TaskDoneDlg.SetActive(false);
            EndResultNextMission();
            Debug.Log("广告TaskDone");

        }
        else
        {
            PasueDlg.SetActive(false);
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Stores the next mission index and shows the dialog; UpdateWinDia sees it open on the next
    /// Update and runs GameWin.
    /// </summary>
    public void OpenTaskDone()
    {
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
        TaskDoneDlg.SetActive(true);
    }
    /// <summary>
    /// Switches between "Mannual" and "Auto", with a missing key counting as manual, and recolours
    /// the icon to match.
    /// </summary>
    public void AutoPickItemHandler()
    {
        SoundManager.Instance.ButtonSound();
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            PlayerPrefs.SetString("PickItemMode", "Auto");
            AutoImage.color = Color.green;
        }
        else if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            PlayerPrefs.SetString("PickItemMode", "Mannual");
            AutoImage.color = Color.white;
        }
    }
    /// <summary>
    /// OpenBarFlag starts false, so the first press plays "CloseBar"; each press alternates the
    /// clips and mirrors the arrow image through its x scale of -1 or 1.
    /// </summary>
    public void BarController()
    {
        SoundManager.Instance.ButtonSound();
        if (OpenBarFlag)
        {
            OpenBar.Play("OpenBar");
            OpenBarFlag = false;
            OpenBar.gameObject.transform.GetChild(1).GetChild(0).localScale = new Vector3(-1, 1, 1);
        }
        else if (!OpenBarFlag)
        {
            OpenBar.Play("CloseBar");
            OpenBarFlag = true;
            OpenBar.gameObject.transform.GetChild(1).GetChild(0).localScale = new Vector3(1, 1, 1);
        }
    }
    /// <summary>
    /// Static, so it survives scene loads. It starts true, is cleared in Start and by SpinItemsAdd,
    /// and is set again by PickupItemOnGround.
    /// </summary>
    public static bool dailyrewardflg = true;
    public void ButtonSounds()
    {
        SoundManager.Instance.ButtonSound();
    }
    /// <summary>
    /// Shows the full-inventory message in notification child 7 and hides it 2 seconds later.
    /// </summary>
    public void InventoryFullDialoug()
    {
        ItemCraftNotificationdlg.SetActive(true);
        ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
        NotifcationText.text = "背包已满....!";
        Invoke("ErrorDlg", 2f);

    }

    /// <summary>
    /// Star counts 1 to 5 set the bar to 0.21, 0.40, 0.60, 0.79 or 1. Only 5 stores "RateUS" and
    /// passes a fixed URL to Application.OpenURL. Every call, out-of-range values included, closes
    /// the dialog 0.25 seconds later through Rate.
    /// </summary>
    public void RateUsHandler(int val)
    {
        SoundManager.Instance.ButtonSound();
        if (val == 1)
        {
            RateusFill.fillAmount = 0.21f;
        }
        else if (val == 2)
        {
            RateusFill.fillAmount = 0.40f;
        }
        else if (val == 3)
        {
            RateusFill.fillAmount = 0.60f;
        }
        else if (val == 4)
        {
            RateusFill.fillAmount = 0.79f;
        }
        else if (val == 5)
        {
            RateusFill.fillAmount = 1f;
            PlayerPrefs.SetString("RateUS", "Yes");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.outdoorgame");
        }
        Invoke("Rate", 0.25f);
    }
    public void Rate()
    {
        RateUsDialoug.SetActive(false);
    }
    /// <summary>
    /// Values 1 to 5 match the range LoadingFun draws; any other value leaves the hint text
    /// unchanged.
    /// </summary>
    public void HintsLoading(int val)
    {
        if (val == 1)
        {
            HintTextLoading.text = "提示:——苹果!如果你在岛上饿了，就吃苹果。你可以在地上的绿色灌木丛下找到苹果。";
        }
        else if (val == 2)
        {
            HintTextLoading.text = "提示:——椰子!吃椰子解渴。你可以通过砍椰子树来得到椰子。";
        }
        else if (val == 3)
        {
            HintTextLoading.text = "提示:——木头!木材有助于营火和储藏箱。你可以在地上找到木头，也可以砍树。";
        }
        else if (val == 4)
        {
            HintTextLoading.text = "提示:——石头!用石头可以做木斧、镐、棚子和箱子。通常在大石头附近发现的石头。";
        }
        else if (val == 5)
        {
            HintTextLoading.text = "提示:-纤维!它有助于制造绳子。良好的纤维来源是在开阔的地面上。";
        }
    }
}
