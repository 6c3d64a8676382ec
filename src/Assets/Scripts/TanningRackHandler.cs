/*
 * Runs a timed crafting station that turns one rawhide into item 39. Update shows or hides a
 * prompt child and the pickup button depending on the player's distance. CookedItem checks the
 * rawhide count, removes one rawhide and starts CraftButtonFill, which grows a fill bar each frame
 * and stores its progress in PlayerPrefs so that Start can resume an unfinished run after a
 * reload. When the bar is full, additem advances a mission counter and adds or stacks the item.
 * The static flags lock out new crafts and keep the button hidden while a run is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class TanningRackHandler : MonoBehaviour
{

    private float distance;

    private Inventory _inventory;
    private ItemDataBaseList itemDatabase;
    /// <summary>
    /// Static, so every rack instance shares it; it is false while a craft runs, and CookedItem
    /// then does nothing.
    /// </summary>
    public static bool flag = true;
    private static bool Buttonflag = true;
    public Image cookfill;
    public GameController gamecontrollerprop;
    GameObject _player, PickupButton;
    public GameObject ItemCraftNotificationdlg;
    string[] listitem;
    int[] listitemamount;

    static bool tempflag = false;

    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        PickupButton = GameObject.FindGameObjectWithTag("PickupButton").transform.GetChild(2).gameObject;
        // A stored timer means a craft was interrupted, so the bar resumes from the saved fraction
        // and both flags are cleared to block a second craft.
        if (PlayerPrefs.HasKey("LeatherTimer"))
        {
            cookfill.fillAmount = PlayerPrefs.GetFloat("LeatherTimer");
            StartCoroutine(CraftButtonFill());
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            flag = false;
            Buttonflag = false;
        }
        if (itemDatabase == null)
        {
            itemDatabase = Resources.Load<ItemDataBaseList>("ItemDatabase");
        }

        if (_player != null)
          _inventory = _player.GetComponent<PlayerInventory>().inventory.GetComponent<Inventory>();


    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(this.gameObject.transform.position, _player.transform.position);

        // Within 3 units the prompt is shown, and the button too when no craft is running; the
        // band between 3 and 4 units hides them, and beyond 4 units nothing changes.
        if (distance >= 0f && distance <= 3f && PickupButton.activeSelf == false)
        {

            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            if (Buttonflag)
                PickupButton.SetActive(true);

        }
        else if ((distance <= 4f && distance > 3f) && PickupButton.activeSelf == true)
        {
            if (Buttonflag)
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            PickupButton.SetActive(false);
        }



    }







    public void CookedItem()
    {


        if (flag)
        {
            gamecontrollerprop.CountTotalitems();
            if (gamecontrollerprop.rawhidecount >= 1)
            {

                gamecontrollerprop.ResetAllCounter();
                StartCoroutine(CraftButtonFill());
                PickupButton.SetActive(false);
                flag = false;
                Buttonflag = false;

                listitem = new string[] { "Rawhide" };
                listitemamount = new int[] { 1 };
                gamecontrollerprop.HandleInventoryToCraftThings(listitem, listitemamount);

                Invoke("SaveDataAfterDel", 0.5f);
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                Invoke("ErrorDlg", 2f);
                gamecontrollerprop.ResetAllCounter();
            }


        }
    }

    IEnumerator CraftButtonFill()
    {
        yield return new WaitForEndOfFrame();

        // Each step waits one frame and adds 0.001, so a full bar takes about 1000 frames, roughly
        // 17 seconds at 60 frames per second; the saved value is refreshed on every step.
        cookfill.fillAmount += 0.001f;
        PlayerPrefs.SetFloat("LeatherTimer", cookfill.fillAmount);

        if (cookfill.fillAmount != 1)
        {
            // Each step starts a new coroutine rather than looping inside this one.
            StartCoroutine(CraftButtonFill());
        }
        else
        {
            cookfill.fillAmount = 0;
            PlayerPrefs.DeleteKey("LeatherTimer");
            flag = true;
            Buttonflag = true;
            Invoke("additem", 1f);
        }


    }




    public void additem()
    {
        // During mission 20 each finished craft counts; the tenth one shows the task dialog, moves
        // to the next mission and resets the counter.
        if (PlayerPrefs.GetInt("Mission") == 20)
        {
            PlayerPrefs.SetInt("AllCounter", PlayerPrefs.GetInt("AllCounter", 0) + 1);
            if (PlayerPrefs.GetInt("AllCounter", 0) >= 10)
            {
                gamecontrollerprop.TaskDoneDlg.SetActive(true);
                PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
                PlayerPrefs.SetInt("AllCounter", 0);
            }
        }

        ItemCraftNotificationdlg.SetActive(true);
        ItemCraftNotificationdlg.transform.GetChild(5).gameObject.SetActive(true);
        Invoke("ErrorDlg", 2f);
        // If the item already exists, only the storage update runs; otherwise a free slot is
        // needed, with width times height as the slot count.
        if (_inventory.checkIfItemAllreadyExist(39, 1))
        {
            _inventory.updateDataBaseStroage();
        }
        else if (_inventory.ItemsInInventory.Count < _inventory.width * _inventory.height)
        {
            _inventory.addItemToInventory(39, 1);
            _inventory.updateItemList();
            _inventory.stackableSettings();
        }
        else
        {
            gamecontrollerprop.InventoryFullDialoug();
        }


    }

    void SaveDataAfterDel()
    {
        print("Del");
        gamecontrollerprop.UpdateInventoryUser();

    }
    /// <summary>
    /// Hides the dialog and all its children, so the next message shows only the child it turns on.
    /// </summary>
    public void ErrorDlg()
    {
        ItemCraftNotificationdlg.SetActive(false);
        for (int i = 0; i < ItemCraftNotificationdlg.transform.childCount; i++)
        {
            ItemCraftNotificationdlg.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

}
