/*
 * Runs a campfire cooking station: when the player is within 3 units it shows the pickup button,
 * and CookedItem spends 10 wood and 1 meat from the inventory to start a progress fill.
 * CraftButtonFill advances the fill once per frame and saves it to PlayerPrefs under "MeatTimer",
 * so Start can resume an unfinished cook after a restart. When the fill completes, the item with
 * ID 49 is added one second later through additem. The static flag and Buttonflag are shared by
 * every instance and block a second cook and the pickup button while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class FireCampHandler : MonoBehaviour
{
    private float distance;
    private Inventory _inventory;
    private ItemDataBaseList itemDatabase;
    public Image cookfill;
    public GameController gamecontrollerprop;
    GameObject _player, PickupButton;
    public GameObject ItemCraftNotificationdlg;
    string[] listitem;
    int[] listitemamount;
    static bool tempflag;
    /// <summary>
    /// True means no cook is running; CookedItem checks it, and CraftButtonFill sets it back to
    /// true when the fill completes.
    /// </summary>
    public static bool flag = true;
    static bool Buttonflag = true;
    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        // The button used is the second child of the object tagged "PickupButton", not the tagged
        // object itself.
        PickupButton = GameObject.FindGameObjectWithTag("PickupButton").transform.GetChild(1).gameObject;
        // A saved key means a cook was interrupted, so the fill restarts from the stored amount
        // and both flags are cleared as if CookedItem had just run.
        if (PlayerPrefs.HasKey("MeatTimer"))
        {
            cookfill.fillAmount = PlayerPrefs.GetFloat("MeatTimer");
            StartCoroutine(CraftButtonFill());
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            flag = false;
            Buttonflag = false;
        }
        //自动装载道具栏
        if (itemDatabase == null)
        {
            itemDatabase = Resources.Load<ItemDataBaseList>("ItemDatabase");
        }
        if (_player != null)
        {
            _inventory = _player.GetComponent<PlayerInventory>().inventory.GetComponent<Inventory>();

        }
    }

    // Update is called once per frame
    void Update()
    {

        distance = Vector3.Distance(gameObject.transform.position, _player.transform.position);
        // Within 3 units the button is shown only if it is not already active, and between 3 and 4
        // units it is hidden. Beyond 4 units neither branch runs and the state stays as it was, so
        // a player who jumps from 2 to 10 units away still sees the button.
        if (distance >= 0f && distance <= 3f && !PickupButton.activeSelf)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            if (Buttonflag)
            {
                PickupButton.SetActive(true);
            }

        }
        else if (distance <= 4f && distance > 3f && PickupButton.activeSelf)
        {
            if (Buttonflag)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
            PickupButton.SetActive(false);
        }
    }
    //GetChild(1)的子物体激活。GetChild(0)挂载子物体的物体
    public void CookedItem()
    {
        if (flag)
        {
            // The counts are read right after CountTotalitems, and ResetAllCounter clears them on
            // both branches.
            gamecontrollerprop.CountTotalitems();
            if (gamecontrollerprop.woodcount >=10 && gamecontrollerprop.meatcount >= 1)
            {
                gameObject.transform.GetChild(1).gameObject.SetActive(true);
                gamecontrollerprop.ResetAllCounter();
                StartCoroutine(CraftButtonFill());
                PickupButton.SetActive(false);
                flag = false;
                Buttonflag = false;
                listitem = new string[] { "Wood", "Meat" };
                listitemamount = new int[] { 10, 1 };
                gamecontrollerprop.HandleInventoryToCraftThings(listitem, listitemamount);
                // Saving waits one second, after the ingredients are removed on the previous line.
                Invoke("SaveDataAfterDel", 1f);
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                // ErrorDlg hides the notification again after 2 seconds.
                Invoke("ErrorDlg", 2f);
                gamecontrollerprop.ResetAllCounter();
            }
        }
    }

    IEnumerator CraftButtonFill()
    {
        // Each call waits for the end of one frame and adds 0.001, so an empty fill takes about
        // 1000 frames, roughly 17 seconds at 60 frames per second. The method then starts a new
        // copy of itself instead of looping.
        yield return new WaitForEndOfFrame();
        cookfill.fillAmount += .001f;
        PlayerPrefs.SetFloat("MeatTimer", cookfill.fillAmount);
        // The fill ends when fillAmount equals exactly 1, which Image reaches because it keeps the
        // value within 0 to 1.
        if (cookfill.fillAmount != 1)
        {
            StartCoroutine(CraftButtonFill());
        }
        else
        {
            // Deleting the key stops Start from resuming a cook that has already finished.
            PlayerPrefs.DeleteKey("MeatTimer");
            cookfill.fillAmount = 0;
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            flag = true;
            Buttonflag = true;
            Invoke("additem", 1f);
        }

    }
    public void additem()
    {
        ItemCraftNotificationdlg.SetActive(true);
        ItemCraftNotificationdlg.transform.GetChild(4).gameObject.SetActive(true);
        Invoke("ErrorDlg", 2f);
        // If item 49 is already held, only the stored data is refreshed. Otherwise a new item is
        // added while the item count is below width times height: in a 4 by 5 grid, 19 items still
        // leave room, but 20 show the full-inventory dialog.
        if (_inventory.checkIfItemAllreadyExist(49, 1))
        {
            _inventory.updateDataBaseStroage();
        }
        else
        {
            if (_inventory.ItemsInInventory.Count < (_inventory.width * _inventory.height))
            {

                _inventory.addItemToInventory(49, 1);
                _inventory.updateItemList();
                _inventory.stackableSettings();

            }
            else
            {
                FindObjectOfType<GameController>().InventoryFullDialoug();
            }
        }
    }
    //save the data after deletion
    void SaveDataAfterDel()
    {
        gamecontrollerprop.UpdateInventoryUser();
    }
    public void ErrorDlg()
    {
        ItemCraftNotificationdlg.SetActive(false);
        // Every child is hidden so that the next message can switch on only its own child.
        for (int i = 0; i < ItemCraftNotificationdlg.transform.childCount; i++)
        {
            ItemCraftNotificationdlg.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
