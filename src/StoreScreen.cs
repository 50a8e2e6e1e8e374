/*
 * Builds the store as rows of shelves filled with item icons and handles picking an item. Start
 * merges bookworm and background items into one list and creates enough shelves to hold them. It
 * fills even slots with bookworms and odd slots with backgrounds, each icon wired to a click
 * listener. Clicking a disabled item shows an info popup. Clicking an enabled item makes it the
 * selected item of its kind through SetItemStateSelected, which finds the old selection in
 * storeIcons, swaps both sprites and updates StoreState.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoreScreen : BaseRewardsScreen
{
    private const string POPUP_HEADING = "STORE";
    private List<GameObject> storeIcons;

    //On Load
    private void Start()
    {
        // Runs the BaseRewardsScreen setup first; the shelf, icon and loader members used below
        // are not declared in this class.
        base.Start();

        storeIcons = new List<GameObject>();

        //Load Store State
        StoreState.Instance.UpdateState();
        List<StoreItemData> allItems = new List<StoreItemData>();
        // Bookworms are added before backgrounds, and the two read indexes below depend on this
        // order.
        allItems.AddRange(StoreState.Instance.bookwormStates);
        allItems.AddRange(StoreState.Instance.backgroundStates);

        //calculating number of shelves to be generated
        if (allItems.Count % totalObjectsInOneShelf == 0)
        {
            totalNumberOfShelves = allItems.Count / totalObjectsInOneShelf;
        }
        else
        {
            // Ceiling division: for example, 18 items with 4 per shelf gives 18 / 4 + 1 = 5
            // shelves.
            totalNumberOfShelves = (allItems.Count / totalObjectsInOneShelf) + 1;
        }

        int bookwormArrayIndex = 0;
        // Backgrounds are read from index 9 onward, so the layout takes the entries before it as
        // bookworms.
        int backgroundArrayIndex = 9;

        //Shelf Gameobject Generator
        for (int j = 0; j < totalNumberOfShelves; j++)
        {
            GameObject shelf_Instance = (GameObject)Instantiate(shelfPrefab);
            // The integer Random.Range excludes its maximum, so the shelf sprite ID is 1 or 2.
            shelf_Instance.GetComponent<Image>().sprite = resourceLoader.getStoreShelfById(UnityEngine.Random.Range(1,3));
            shelf_Instance.transform.parent = shelfParent.transform;
            shelf_Instance.transform.localScale = Vector3.one;

            //Icon Gameobject Prefab Generator
            for (int i = 0; i < totalObjectsInOneShelf; i++)
            {
                //Get Correct sprite for Icon using that item's State
                Sprite iconStateSprite = null;
                StoreRuleData ruleData = null;
                StoreItemData storeItem = null;
                bool isBackground = false;
                // Slots alternate by parity, so with 4 per shelf, shelf 0 holds bookworms 0 and 1
                // and backgrounds 9 and 10.
                if (i % 2 == 0)
                {
                    storeItem = allItems[bookwormArrayIndex];
                    iconStateSprite = resourceLoader.getEnabledStoreItemIconById(storeItem.ID, StoreItemData.ITEM_TYPE.BOOKWORM);
                    // Rules are looked up by shelf index j, so items of the same kind on one shelf
                    // share a single rule.
                    ruleData = AllStoreRulesData.allBookwormStoreRules[j];
                    bookwormArrayIndex++;
                }
                else if (i % 2 == 1)
                {
                    storeItem = allItems[backgroundArrayIndex];
                    iconStateSprite = resourceLoader.getEnabledStoreItemIconById(storeItem.ID, StoreItemData.ITEM_TYPE.BACKGROUND);
                    ruleData = AllStoreRulesData.allBackgroundStoreRules[j];
                    backgroundArrayIndex++;
                    isBackground = true;
                }

                // Background descriptions are built from the rule's level and mode, while bookworm
                // slots replace this with fixed text.
                string description = "Unlock by reaching Level " + ruleData.LevelNumber + " of " + ruleData.GameMode + " mode.";
                if (i % 2 == 0)
                    description = "Find this Bookworm by playing Adventure mode";

                //Instantiate Icon
                GameObject icon_Instance = (GameObject)Instantiate(iconPrefab);
                icon_Instance.GetComponent<StoreIconController>().textObject.GetComponent<Text>().text = storeItem.Name.ToString();
                icon_Instance.GetComponent<StoreIconController>().imageObject.GetComponent<Image>().sprite = storeItem.IconSprite;
                icon_Instance.GetComponent<StoreIconController>().data = storeItem;
                icon_Instance.transform.parent = shelf_Instance.GetComponent<StoreShelfController>().iconsPanel.transform;
                icon_Instance.transform.localScale = Vector3.one;


                Button.ButtonClickedEvent btn = icon_Instance.GetComponent<Button>().onClick;
                btn.RemoveAllListeners();
                // These locals are declared inside the loop, so each listener captures its own
                // icon, sprite, description and item type.
                btn.AddListener(() => 
                {
                    //Show Popup if state is LOCKED
                    if (icon_Instance.GetComponent<StoreIconController>().data.State == StoreItemData.STATE.DISABLED)
                        showPopupWithContent(POPUP_HEADING, iconStateSprite,description, isBackground ? StoreItemData.ITEM_TYPE.BACKGROUND : StoreItemData.ITEM_TYPE.BOOKWORM);

                    // Runs on every click, but it changes nothing unless the item's state is
                    // ENABLED.
                    SetItemStateSelected(icon_Instance);   
                });

                storeIcons.Add(icon_Instance);
            }
        }
    }

    /// <summary>
    /// Only an ENABLED item changes. The current selection of the same kind gets its enabled sprite
    /// back and becomes ENABLED, and the clicked icon gets its selected sprite and becomes
    /// SELECTED. The kind is told apart by the runtime type of data.Name.
    /// </summary>
    private void SetItemStateSelected(GameObject icon)
    {
        StoreIconController selectedIcon_Script = null;
        StoreIconController icon_Script = icon.GetComponent<StoreIconController>();

        if (icon_Script.data.State == StoreItemData.STATE.ENABLED)
        {
            if (icon_Script.data.Name.GetType() == typeof(AllStoreItemsData.BOOKWORM))
            {
                selectedIcon_Script = GetSelectedBookwormObject().GetComponent<StoreIconController>();
				selectedIcon_Script.imageObject.GetComponent<Image>().sprite 
                   = resourceLoader.getEnabledStoreItemIconById(selectedIcon_Script.data.ID, StoreItemData.ITEM_TYPE.BOOKWORM);
				icon_Script.imageObject.GetComponent<Image>().sprite =
                    resourceLoader.getSelectedStoreItemIconById(icon_Script.data.ID, StoreItemData.ITEM_TYPE.BOOKWORM);
				StoreState.Instance.SetItemState((AllStoreItemsData.BOOKWORM)icon_Script.data.Name, StoreItemData.STATE.SELECTED);
            }
            else if (icon_Script.data.Name.GetType() == typeof(AllStoreItemsData.BACKGROUND))
            {
                selectedIcon_Script = GetSelectedBackgroundObject().GetComponent<StoreIconController>();
				selectedIcon_Script.imageObject.GetComponent<Image>().sprite = 
                    resourceLoader.getEnabledStoreItemIconById(selectedIcon_Script.data.ID, StoreItemData.ITEM_TYPE.BACKGROUND);
				icon_Script.imageObject.GetComponent<Image>().sprite =
                    resourceLoader.getSelectedStoreItemIconById(icon_Script.data.ID, StoreItemData.ITEM_TYPE.BACKGROUND);
				StoreState.Instance.SetItemState((AllStoreItemsData.BACKGROUND)icon_Script.data.Name, StoreItemData.STATE.SELECTED);
            }

            // The local states are updated after StoreState so that later scans of storeIcons find
            // the new selection.
            selectedIcon_Script.data.State = StoreItemData.STATE.ENABLED;
            icon_Script.data.State = StoreItemData.STATE.SELECTED;
        }
    }

    /// <summary>
    /// Returns the first bookworm icon whose state is SELECTED, or null if there is none.
    /// </summary>
    private GameObject GetSelectedBookwormObject()
    {
        GameObject temp = null;
        foreach (GameObject go in storeIcons)
        {
            if (go.GetComponent<StoreIconController>().data.Name.GetType() == typeof(AllStoreItemsData.BOOKWORM)
                && go.GetComponent<StoreIconController>().data.State == StoreItemData.STATE.SELECTED)
            {
                temp = go;
                break;
            }
        }
        return temp;
    }

    /// <summary>
    /// Scans every icon and returns the last background whose state is SELECTED, or null if there
    /// is none.
    /// </summary>
    private GameObject GetSelectedBackgroundObject()
    {
        GameObject temp = null;
        foreach (GameObject go in storeIcons)
        {
            if (go.GetComponent<StoreIconController>().data.Name.GetType() == typeof(AllStoreItemsData.BACKGROUND)
                && go.GetComponent<StoreIconController>().data.State == StoreItemData.STATE.SELECTED)
            {
                temp = go;
            }
        }
        return temp;
    }
}
