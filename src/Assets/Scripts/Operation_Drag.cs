/*
 * Lets the player drag an inventory item with the mouse and, on release, decides what happens from
 * the current level number and the object it was dropped on. OnBeginDrag lifts the item under the
 * drag parent, OnDrag makes it follow the cursor, the trigger callbacks record the overlapped
 * object in other, and OnEndDrag reads that object's index and runs the matching level case. A
 * matching pair changes scene objects through LevelItemOperation.Instance and calls inventory or
 * controller methods, and in most cases destroys the dragged item. Most other drops send the item
 * back under the inventory object, or to its start position on level 25. The static flags are
 * shared by every instance of this component and cleared through Init.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Receives the begin, drag and end callbacks from the EventSystem. The drop target itself comes
/// from physics trigger callbacks, not from the pointer data.
/// </summary>
public class Operation_Drag : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    /// <summary>
    /// Found by tag in Start. Items are reparented under it while dragged, and its z coordinate
    /// fixes the depth of the dragged item.
    /// </summary>
    private GameObject ParentObject;
    /// <summary>
    /// Found by tag in Start. This is the parent an item returns to after a drop that matches
    /// nothing.
    /// </summary>
    private GameObject InventoryObject;

    /// <summary>
    /// LevelItemOperation on the first child of ParentObject. Only the level 1 case reads its
    /// object list; every other case goes through LevelItemOperation.Instance.
    /// </summary>
    private LevelItemOperation ParentLevel;

    /// <summary>
    /// Supplies InventoryItemIndex, the dragged item's number that each level case compares.
    /// </summary>
    private InventoryItem selfItem;
    /// <summary>
    /// Static, so every instance of this component shares one value. Init resets it together with
    /// the other flags below.
    /// </summary>
    private static bool isPerfume_scarf;
    private static bool isCDPlaying;
    public static bool issword;
    private static bool isclothing;
    private static bool isegg;
    private static bool isdarte;
    /// <summary>
    /// World position of the object tagged "self". Level 25 returns the dragged object here instead
    /// of reparenting it. It stays Vector3.zero when no such object exists.
    /// </summary>
    private Vector3 selfStartPosition;
    /// <summary>
    /// Last object reported by OnTriggerStay. It is null when nothing overlaps, and OnEndDrag reads
    /// it to choose between the no-target and target paths.
    /// </summary>
    private GameObject other;
    /// <summary>
    /// Number of the drop target, read in OnEndDrag. -1 means not yet resolved; it is reset at the
    /// start and end of each drag.
    /// </summary>
    private int otherIndex = -1;

    // Start is called before the first frame update
    private void Start()
    {
        // Taken from this same object. On level 25 the drag branch checks an EventController on
        // this object instead.
        selfItem = transform.GetComponent<InventoryItem>();
        ParentObject = GameObject.FindGameObjectWithTag("ParentObject");
        InventoryObject = GameObject.FindGameObjectWithTag("InventoryObject");
        try
        {
            // FindGameObjectWithTag returns null when no object carries the tag, so .transform
            // throws. The catch below then only logs, and selfStartPosition keeps its default.
            selfStartPosition = GameObject.FindGameObjectWithTag("self").transform.position;
        }
        catch (System.Exception e)
        {
            print("这不是第二十五关");
        }

        // Without a ParentObject, ParentLevel stays null. The level 1 branch that uses it would
        // then fail.
        if (ParentObject != null)
        {
            ParentLevel = ParentObject.transform.GetChild(0).GetComponent<LevelItemOperation>();
        }
    }

    /// <summary>
    /// Runs every frame in each instance. On level 25 it keeps object 3 glued to object 6's
    /// position.
    /// </summary>
    private void Update()
    {
        if (LevelItemOperation.Instance.IndexNum == 25)
        {
            // Unity's bool conversion is false for destroyed objects as well as null, so the copy
            // stops once either one is gone.
            if (LevelItemOperation.Instance.AllObjectList[3] && LevelItemOperation.Instance.AllObjectList[6])
            {
                LevelItemOperation.Instance.AllObjectList[3].transform.position = LevelItemOperation.Instance.AllObjectList[6].transform.position;
            }
        }
    }

    /// <summary>
    /// Clears the six static flags. Because they are static, one call resets them for all dragged
    /// items, not just this one.
    /// </summary>
    public void Init()
    {
        isPerfume_scarf = false;
        isCDPlaying = false;
        issword = false;
        isclothing = false;
        isegg = false;
        isdarte = false;
    }

    /// <summary>
    /// Clears any target left from an earlier drag, so a target can only come from trigger
    /// callbacks during this drag.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        other = null;
        otherIndex = -1;
        // On level 50 the item keeps its current parent while dragged. Every other level moves it
        // under ParentObject.
        if (LevelItemOperation.Instance.IndexNum != 50)
        {
            transform.SetParent(ParentObject.transform);
        }

        print("开始拖拽");
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Converts the mouse position to world space with the main camera and keeps only x and y.
        // The z value comes from ParentObject, so the item stays in that object's depth plane. For
        // example, a cursor mapping to (2.5, -1, 8) with ParentObject at z = 0 places the item at
        // (2.5, -1, 0).
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(pos.x, pos.y, ParentObject.transform.position.z);
    }

    /// <summary>
    /// Resolves the drop. With no overlapped object it only puts the item back. Otherwise it works
    /// out the target's number and enters the switch case for LevelItemOperation.Instance.IndexNum.
    /// A level number with no case here skips all handling, so the item keeps the parent
    /// OnBeginDrag gave it.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        print("拖拽完成，开始进行触发检测");

        // No trigger contact was recorded during the drag, so there is nothing to combine with.
        if (other == null)
        {
            if (LevelItemOperation.Instance.IndexNum == 25)
            {
                // Level 25 returns by position rather than by parent, matching how Start captured
                // selfStartPosition.
                transform.position = selfStartPosition;
            }
            else
            {
                transform.SetParent(InventoryObject.transform);
            }

            return;
        }
        else
        {
            // Scene targets carry an EventController and inventory items carry an InventoryItem.
            // If GetComponent finds no EventController it returns null, reading .index throws, and
            // the catch uses InventoryItemIndex instead. A target with neither component throws
            // again from inside the catch.
            try
            {
                otherIndex = other.GetComponent<EventController>().index;
            }
            catch (System.Exception)
            {
                otherIndex = other.GetComponent<InventoryItem>().InventoryItemIndex;
            }

            switch (LevelItemOperation.Instance.IndexNum)
            {
                case 1:

                    // Item 2 on target 200 stores GameFirst = 1 in PlayerPrefs. After that, the
                    // tutorial call in the next branch no longer runs.
                    if (selfItem.InventoryItemIndex == 2 && otherIndex == 200)
                    {
                        FloorOperation.Instance.NoSuperWeight();
                        PlayerPrefs.SetInt("GameFirst", 1);
                        ParentLevel.AllObjectList[6].gameObject.SetActive(false);
                        ParentLevel.AllObjectList[15].gameObject.SetActive(true);
                        ParentLevel.AllObjectList[16].gameObject.SetActive(true);
                        Destroy(transform.gameObject);
                    }
                    else if ((selfItem.InventoryItemIndex == 0 && otherIndex == 1) || (selfItem.InventoryItemIndex == 1 && otherIndex == 0))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(2);
                        // PlayerPrefs.GetInt returns 0 for a key that was never set. FirstGame_4
                        // therefore runs on a fresh save until the 2-on-200 branch has stored 1.
                        if (LevelItemOperation.Instance.IndexNum == 1 && PlayerPrefs.GetInt("GameFirst") == 0)
                        {
                            LevelItemOperation.Instance.FirstGame_4();
                        }
                        // Destroy takes effect at the end of the frame, so the rest of this method
                        // still runs after these calls.
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        // Any other pair on level 1 sends the item back under the inventory
                        // object, leaving the target untouched.
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 2:
                    if (selfItem.InventoryItemIndex == 4 && otherIndex == 100)
                    {
                        LevelItemOperation.Instance.AllObjectList[13].SetActive(false);
                        // Plays the animation on the drop target itself, so that target must have
                        // an Animator.
                        other.GetComponent<Animator>().Play("women_run");
                        LevelItemOperation.Instance.AllObjectList[12].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 3 && otherIndex == 101)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[11].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[9].SetActive(true);
                        GmmeResult();

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 3:
                    if (selfItem.InventoryItemIndex == 5 && otherIndex == 102)
                    {
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                        // As on level 2, the animation is played on the drop target, not on an
                        // object from the list.
                        other.GetComponent<Animator>().Play("mouseself_doit");

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 4:
                    if (selfItem.InventoryItemIndex == 6 && otherIndex == 201)
                    {
                        // Replaces the text of the first child of object 9. That child must carry
                        // a UI Text component.
                        LevelItemOperation.Instance.AllObjectList[9].transform.GetChild(0).GetComponent<Text>().text = "赶紧去检查下！";
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("IT_move");
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                        // Destroying object 8 leaves a destroyed entry in AllObjectList. Later
                        // checks on that slot must use Unity's null test.
                        Destroy(LevelItemOperation.Instance.AllObjectList[8]);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 5:
                    if (selfItem.InventoryItemIndex == 7 && otherIndex == 202)
                    {
                        // Hides child 0 and shows child 1 of object 4. This relies on object 4
                        // having at least two children in that order.
                        LevelItemOperation.Instance.AllObjectList[4].transform.GetChild(0).gameObject.SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[4].transform.GetChild(1).gameObject.SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[12].GetComponent<Animator>().Play("bosshair_move");
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("b_move");

                        Destroy(LevelItemOperation.Instance.AllObjectList[8]);
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 6:

                    // Item 8 on target 106 sets the MainController message to 17. It is checked
                    // before the other 106 branch, so item 10 never reaches this one.
                    if (selfItem.InventoryItemIndex == 8 && otherIndex == 106)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[3].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("bigmom_Anger");

                        MainController.MainInstance.message = 17;

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 11 && otherIndex == 201)
                    {
                        LevelItemOperation.Instance.AllObjectList[11].SetActive(true);
                        LevelItemOperation.Instance.condition6_0 = true;
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("bigmom_happy");

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 10 && otherIndex == 106)
                    {
                        // Until condition6_0 has been set by the branch above, item 10 goes back
                        // to the inventory and is not consumed. For example, dropping item 10
                        // first returns it; dropping 11 then 10 destroys object 10 and plays the
                        // move animation.
                        if (LevelItemOperation.Instance.condition6_0)
                        {
                            Destroy(LevelItemOperation.Instance.AllObjectList[10]);
                            LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("bigmom_move");
                            Destroy(transform.gameObject);
                        }
                        else
                        {
                            transform.SetParent(InventoryObject.transform);
                        }
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 7:
                    if (selfItem.InventoryItemIndex == 13 && otherIndex == 107)
                    {
                        // Disables the Button on object 9, so it can no longer be clicked once
                        // this step has happened.
                        LevelItemOperation.Instance.AllObjectList[9].GetComponent<Button>().enabled = false;
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("brother_change");

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 8:
                    if (selfItem.InventoryItemIndex == 14 && otherIndex == 108)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("dog_eat");

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 15 && otherIndex == 203)
                    {
                        LevelItemOperation.Instance.AllObjectList[12].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[3].transform.SetParent(LevelItemOperation.Instance.AllObjectList[7].transform);
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("dog_move");

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 9:
                    // Items 16 and 17 combine in either order and pass 18 to
                    // ClickGoodsSomethingEvent. Item 18 is then the one accepted by target 109
                    // below.
                    if ((selfItem.InventoryItemIndex == 16 && otherIndex == 17) || (selfItem.InventoryItemIndex == 17 && otherIndex == 16))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(18);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 18 && otherIndex == 109)
                    {
                        LevelItemOperation.Instance.AllObjectList[10].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[5].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 10:
                    // Items 19 and 20 combine in either order and pass 21 to
                    // ClickGoodsSomethingEvent. Item 21 is then accepted by target 205.
                    if ((selfItem.InventoryItemIndex == 19 && otherIndex == 20) || (selfItem.InventoryItemIndex == 20 && otherIndex == 19))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(21);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 22 && otherIndex == 204)
                    {
                        LevelItemOperation.Instance.AllObjectList[6].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 21 && otherIndex == 205)
                    {
                        // Destroys objects 9 and 10 outright instead of hiding them, so they
                        // cannot be reactivated later on this level.
                        Destroy(LevelItemOperation.Instance.AllObjectList[9]);
                        Destroy(LevelItemOperation.Instance.AllObjectList[10]);

                        LevelItemOperation.Instance.AllObjectList[7].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("horse_move");
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 11:
                    // Two combine steps in a chain. Items 23 and 24 give 25, and 25 with item 4
                    // gives 26; both orders match each time. Item 26 is the one accepted by target
                    // 206.
                    if ((selfItem.InventoryItemIndex == 23 && otherIndex == 24) || (selfItem.InventoryItemIndex == 24 && otherIndex == 23))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(25);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if ((selfItem.InventoryItemIndex == 25 && otherIndex == 4) || (selfItem.InventoryItemIndex == 4 && otherIndex == 25))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(26);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 26 && otherIndex == 206)
                    {
                        LevelItemOperation.Instance.AllObjectList[10].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("fans_scare");

                        LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[6].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 12:
                    // Level 12 has a single valid drop: item 57 on target 116.
                    if (selfItem.InventoryItemIndex == 57 && otherIndex == 116)
                    {
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[4].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 13:
                    // Item 20 dropped on target 207 also destroys the target and passes 27 to
                    // ClickGoodsSomethingEvent. Combining 27 with 29 then passes 28, which target
                    // 112 accepts.
                    if (selfItem.InventoryItemIndex == 20 && otherIndex == 207)
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(27);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if ((selfItem.InventoryItemIndex == 27 && otherIndex == 29) || (selfItem.InventoryItemIndex == 29 && otherIndex == 27))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(28);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 28 && otherIndex == 112)
                    {
                        LevelItemOperation.Instance.AllObjectList[9].GetComponent<Button>().enabled = false;
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("zombie_scare");
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(false);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 14:
                    // Three drops in a chain. Item 33 on 114 leads to 30, and 30 on 115 leads to
                    // 31; each passes the next number to ClickGoodsSomethingEvent. Only the
                    // target's animation changes here; the target object is not destroyed.
                    if (selfItem.InventoryItemIndex == 33 && otherIndex == 114)
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(30);
                        LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("child_change");

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 30 && otherIndex == 115)
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(31);
                        LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("girl_change");

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 31 && otherIndex == 105)
                    {
                        LevelItemOperation.Instance.AllObjectList[18].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[16].GetComponent<Button>().enabled = false;
                        LevelItemOperation.Instance.HideAllArrowsButton();
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("grandema_move");
                        Destroy(LevelItemOperation.Instance.AllObjectList[9]);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 32 && otherIndex == 116)
                    {
                        LevelItemOperation.Instance.AllObjectList[17].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[16].GetComponent<Button>().enabled = false;
                        // Sets the MainController message to 4 before the two animations start.
                        MainController.MainInstance.message = 4;
                        LevelItemOperation.Instance.HideAllArrowsButton();
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("self_change");
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("grandema_anger");
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 15:
                    // Item 34 or 35 dropped alone on target 117 sets message 9. Only item 36, made
                    // by combining 34 with 35, succeeds on 117.
                    if ((selfItem.InventoryItemIndex == 34 && otherIndex == 117) || (selfItem.InventoryItemIndex == 35 && otherIndex == 117))
                    {
                        MainController.MainInstance.message = 9;
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("monkey_anger");

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 36 && otherIndex == 117)
                    {
                        // Destroy is deferred to the end of the frame, so the animation call after
                        // it still runs normally.
                        Destroy(transform.gameObject);
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("monkey_move");
                    }
                    else if ((selfItem.InventoryItemIndex == 34 && otherIndex == 35) || (selfItem.InventoryItemIndex == 35 && otherIndex == 34))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(36);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 16:
                    // Items 37 and 38 combine into 40. This branch is checked first, so item 37
                    // only reaches the 37-on-116 branch below when the target is not 38.
                    if ((selfItem.InventoryItemIndex == 37 && otherIndex == 38) || (selfItem.InventoryItemIndex == 38 && otherIndex == 37))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(40);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 39 && otherIndex == 118)
                    {
                        // The catch only logs, so the outcome animation below is chosen whether or
                        // not these three Destroy calls succeed.
                        try
                        {
                            Destroy(LevelItemOperation.Instance.AllObjectList[7]);
                            Destroy(LevelItemOperation.Instance.AllObjectList[8]);
                            Destroy(LevelItemOperation.Instance.AllObjectList[9]);
                        }
                        catch (System.Exception)
                        {
                            print("null");
                        }

                        // The result depends on which item last reached target 116. Item 40 sets
                        // condition16_0, and item 37 clears it and sets condition16_1. For
                        // example, dropping 40 then 39 plays the success clip. Dropping 37 then 39
                        // sets message 18 and plays the defeat clip without the extra self_change2
                        // animation.
                        if (LevelItemOperation.Instance.condition16_0)
                        {
                            LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("losersuccess");
                        }
                        else
                        {
                            MainController.MainInstance.message = 18;
                            LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("loserdefaet");

                            if (!LevelItemOperation.Instance.condition16_1)
                            {
                                LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("self_change2");
                            }
                        }
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 40 && otherIndex == 116)
                    {
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("self_change1");
                        LevelItemOperation.Instance.condition16_0 = true;

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 37 && otherIndex == 116)
                    {
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("self_change0");
                        LevelItemOperation.Instance.condition16_0 = false;
                        LevelItemOperation.Instance.condition16_1 = true;

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 17:
                    // Item 41 on target 209 activates object 10 and also appends it to
                    // ReversePeopleList.
                    if (selfItem.InventoryItemIndex == 41 && otherIndex == 209)
                    {
                        LevelItemOperation.Instance.AllObjectList[10].SetActive(true);
                        LevelItemOperation.Instance.ReversePeopleList.Add(LevelItemOperation.Instance.AllObjectList[10]);
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("pengge_1");
                        LevelItemOperation.Instance.HideAllArrowsButton();

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 42 && otherIndex == 116)
                    {
                        LevelItemOperation.Instance.condition17_0 = true;
                        if (LevelItemOperation.Instance.condition17_1)
                        {
                            LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("self_come");
                            LevelItemOperation.Instance.HideAllArrowsButton();
                        }
                        else
                        {
                            LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("self_egg");
                        }

                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 42 && otherIndex == 135 || selfItem.InventoryItemIndex == 43 && otherIndex == 135)
                    {
                        LevelItemOperation.Instance.HideAllArrowsButton();
                        MainController.MainInstance.message = 14;
                        LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("noface_change");
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 43 && otherIndex == 116)
                    {
                        LevelItemOperation.Instance.condition17_1 = true;
                        if (LevelItemOperation.Instance.condition17_0)
                        {
                            LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("self_come");
                            LevelItemOperation.Instance.HideAllArrowsButton();
                        }
                        else
                        {
                            LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("self_darts");
                        }

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 18:
                    // Items 44, 45 and 9 match in any pairing, in either order. Unlike the other
                    // combine branches, the target object is not destroyed here.
                    if ((selfItem.InventoryItemIndex == 44 && otherIndex == 45) ||
                        (selfItem.InventoryItemIndex == 45 && otherIndex == 44) ||
                        (selfItem.InventoryItemIndex == 9 && otherIndex == 44) ||
                        (selfItem.InventoryItemIndex == 44 && otherIndex == 9) ||
                        (selfItem.InventoryItemIndex == 9 && otherIndex == 45) ||
                        (selfItem.InventoryItemIndex == 45 && otherIndex == 9))
                    {
                        // The combine only happens when object 4 has exactly two children. Destroy
                        // is deferred, so childCount stays 2 during the loop, and GetChild(0) and
                        // GetChild(1) both remain valid until the frame ends. Any other count
                        // returns the item to the inventory.
                        if (LevelItemOperation.Instance.AllObjectList[4].transform.childCount == 2)
                        {
                            for (int i = 0; i < LevelItemOperation.Instance.AllObjectList[4].transform.childCount; i++)
                            {
                                Destroy(LevelItemOperation.Instance.AllObjectList[4].transform.GetChild(i).gameObject);
                            }

                            InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(46);
                            Destroy(transform.gameObject);
                        }
                        else
                        {
                            transform.SetParent(InventoryObject.transform);
                        }
                    }
                    else if (selfItem.InventoryItemIndex == 46 && otherIndex == 203)
                    {
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("horse_move");
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 19:
                    // Two chained combines in either order: 47 with 48 gives 49, and 49 with 50
                    // gives 51. Item 51 is the one target 119 accepts.
                    if ((selfItem.InventoryItemIndex == 47 && otherIndex == 48) || (selfItem.InventoryItemIndex == 48 && otherIndex == 47))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(49);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if ((selfItem.InventoryItemIndex == 49 && otherIndex == 50) || (selfItem.InventoryItemIndex == 50 && otherIndex == 49))
                    {
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(51);
                        Destroy(other.gameObject);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 51 && otherIndex == 119)
                    {
                        LevelItemOperation.Instance.AllObjectList[9].GetComponent<Button>().enabled = false;
                        LevelItemOperation.Instance.HideAllArrowsButton();
                        LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("staff_change");
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("sport_move");
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }

                    break;

                case 20:
                    // Item 52 has two outcomes, depending on whether it is dropped on target 109
                    // or on target 120. Items 52 and 53 each destroy one list object and activate
                    // a replacement, adding that replacement to ReversePeopleList.
                    if (selfItem.InventoryItemIndex == 52 && otherIndex == 109)
                    {
                        Destroy(LevelItemOperation.Instance.AllObjectList[5]);
                        LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                        LevelItemOperation.Instance.ReversePeopleList.Add(LevelItemOperation.Instance.AllObjectList[8]);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 53 && otherIndex == 121)
                    {
                        Destroy(LevelItemOperation.Instance.AllObjectList[8]);
                        LevelItemOperation.Instance.AllObjectList[6].SetActive(true);
                        LevelItemOperation.Instance.ReversePeopleList.Add(LevelItemOperation.Instance.AllObjectList[6]);
                        // Besides swapping objects 8 and 6, this drop passes 54 to
                        // ClickGoodsSomethingEvent. Item 54 is what target 120 accepts in the next
                        // branch.
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(54);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 54 && otherIndex == 120)
                    {
                        LevelItemOperation.Instance.AllObjectList[10].GetComponent<Button>().enabled = false;
                        LevelItemOperation.Instance.HideAllArrowsButton();
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("women_move");
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 52 && otherIndex == 120)
                    {
                        LevelItemOperation.Instance.AllObjectList[10].GetComponent<Button>().enabled = false;
                        // Sets the MainController message to 0, which is distinct from the
                        // 54-on-120 outcome above.
                        MainController.MainInstance.message = 0;
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("women_drink");
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 21:
                    // Item 56 succeeds on either target 123 or target 136, each with a different
                    // result. Dropping it on 123 passes 55 to ClickGoodsSomethingEvent, and item
                    // 55 is accepted by target 122.
                    if (selfItem.InventoryItemIndex == 56 && otherIndex == 123)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[10].SetActive(true);
                        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(55);
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 56 && otherIndex == 136)
                    {
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Button>().enabled = false;
                        MainController.MainInstance.message = 3;
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[12].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("loser_anger");
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 55 && otherIndex == 122)
                    {
                        // Unity's null check skips the collider change when object 14 is missing
                        // or already destroyed. The animation and activation below still run.
                        if (LevelItemOperation.Instance.AllObjectList[14])
                        {
                            LevelItemOperation.Instance.AllObjectList[14].GetComponent<BoxCollider>().enabled = false;
                        }
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("grandema_change");
                        LevelItemOperation.Instance.AllObjectList[11].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 23:
                    if (selfItem.InventoryItemIndex == 58 && otherIndex == 214)
                    {
                        LevelItemOperation.Instance.AllObjectList[12].GetComponent<Button>().enabled = false;
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[10].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[9].SetActive(true);

                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        transform.SetParent(InventoryObject.transform);
                    }
                    break;

                case 24:
                    // Items 59 and 60 on target 134 each set their own flag. The second one to
                    // arrive finds the other's flag set: it destroys child 0 of object 8, sets
                    // condition24_7 and plays clear_02. For example, 60 then 59 plays clear_01 and
                    // then clear_02.
                    if (selfItem.InventoryItemIndex == 59 && otherIndex == 134)
                    {
                        LevelItemOperation.Instance.condition24_0 = true;
                        if (LevelItemOperation.Instance.condition24_1)
                        {
                            Destroy(LevelItemOperation.Instance.AllObjectList[8].transform.GetChild(0).gameObject);
                            LevelItemOperation.Instance.condition24_7 = true;
                            LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_02");
                        }
                        else
                        {
                            LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_00");
                        }
                        Destroy(transform.gameObject);
                    }
                    else if (selfItem.InventoryItemIndex == 60 && otherIndex == 134)
                    {
                        LevelItemOperation.Instance.condition24_1 = true;
                        if (LevelItemOperation.Instance.condition24_0)
                        {
                            Destroy(LevelItemOperation.Instance.AllObjectList[8].transform.GetChild(0).gameObject);
                            LevelItemOperation.Instance.condition24_7 = true;
                            LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_02");
                        }
                        else
                        {
                            LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_01");
                        }
                        Destroy(transform.gameObject);
                    }
                    else if ((selfItem.InventoryItemIndex == 65 || selfItem.InventoryItemIndex == 61 || selfItem.InventoryItemIndex == 62 || selfItem.InventoryItemIndex == 63 || selfItem.InventoryItemIndex == 64) &&
                              (otherIndex == 129 || otherIndex == 130 || otherIndex == 131 || otherIndex == 132 || otherIndex == 133))
                    {
                        // condition24_7 is set only once both items 59 and 60 have reached target
                        // 134. Before that, every drop in this group sets message 2 and calls
                        // GameResultIdea(false).
                        if (LevelItemOperation.Instance.condition24_7)
                        {
                            if (selfItem.InventoryItemIndex == 61 && otherIndex == 130)
                            {
                                LevelItemOperation.Instance.HideAllArrowsButton();
                                LevelItemOperation.Instance.condition24_2 = true;
                                // List.Remove removes only the first match. Clearing object 8 from
                                // both lists before re-adding keeps it to the one list chosen
                                // here, provided it appeared in each at most once.
                                try
                                {
                                    LevelItemOperation.Instance.ReversePeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                    LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                }
                                catch (System.Exception)
                                {
                                    print("没找到目标");
                                }
                                // Targets 130 and 129 put object 8 into FrontPeopleList. Targets
                                // 131, 132 and 133 put it into ReversePeopleList.
                                LevelItemOperation.Instance.FrontPeopleList.Add(LevelItemOperation.Instance.AllObjectList[8]);
                                LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                                LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_130");
                                Destroy(transform.gameObject);
                            }
                            else if (selfItem.InventoryItemIndex == 65 && otherIndex == 131)
                            {
                                LevelItemOperation.Instance.HideAllArrowsButton();
                                LevelItemOperation.Instance.condition24_3 = true;
                                try
                                {
                                    LevelItemOperation.Instance.ReversePeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                    LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                }
                                catch (System.Exception)
                                {
                                    print("没找到目标");
                                }
                                LevelItemOperation.Instance.ReversePeopleList.Add(LevelItemOperation.Instance.AllObjectList[8]);
                                LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                                LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_131");
                                Destroy(transform.gameObject);
                            }
                            else if (selfItem.InventoryItemIndex == 63 && otherIndex == 132)
                            {
                                LevelItemOperation.Instance.HideAllArrowsButton();
                                LevelItemOperation.Instance.condition24_4 = true;
                                try
                                {
                                    LevelItemOperation.Instance.ReversePeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                    LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                }
                                catch (System.Exception)
                                {
                                    print("没找到目标");
                                }
                                LevelItemOperation.Instance.ReversePeopleList.Add(LevelItemOperation.Instance.AllObjectList[8]);
                                LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                                LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_132");
                                Destroy(transform.gameObject);
                            }
                            else if (selfItem.InventoryItemIndex == 62 && otherIndex == 133)
                            {
                                LevelItemOperation.Instance.HideAllArrowsButton();
                                LevelItemOperation.Instance.condition24_5 = true;
                                try
                                {
                                    LevelItemOperation.Instance.ReversePeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                    LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                }
                                catch (System.Exception)
                                {
                                    print("没找到目标");
                                }
                                LevelItemOperation.Instance.ReversePeopleList.Add(LevelItemOperation.Instance.AllObjectList[8]);
                                LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                                LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_133");
                                Destroy(transform.gameObject);
                            }
                            else if (selfItem.InventoryItemIndex == 64 && otherIndex == 129)
                            {
                                LevelItemOperation.Instance.HideAllArrowsButton();
                                LevelItemOperation.Instance.condition24_6 = true;
                                try
                                {
                                    LevelItemOperation.Instance.ReversePeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                    LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[8]);
                                }
                                catch (System.Exception)
                                {
                                    print("没找到目标");
                                }
                                LevelItemOperation.Instance.FrontPeopleList.Add(LevelItemOperation.Instance.AllObjectList[8]);
                                LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                                LevelItemOperation.Instance.AllObjectList[8].GetComponent<Animator>().Play("clear_129");
                                Destroy(transform.gameObject);
                            }
                            else
                            {
                                MainController.MainInstance.message = 2;
                                MainController.MainInstance.GameResultIdea(false);
                            }
                        }
                        else
                        {
                            MainController.MainInstance.message = 2;
                            MainController.MainInstance.GameResultIdea(false);
                        }
                        // Checked after every drop in this group. condition24_8 becomes true only
                        // once all five successful pairs have set condition24_2 through
                        // condition24_6.
                        if (LevelItemOperation.Instance.condition24_2 && LevelItemOperation.Instance.condition24_3 && LevelItemOperation.Instance.condition24_4 && LevelItemOperation.Instance.condition24_5 && LevelItemOperation.Instance.condition24_6)
                        {
                            LevelItemOperation.Instance.condition24_8 = true;
                        }
                    }
                    else { transform.SetParent(InventoryObject.transform); }

                    break;

                case 25:
                    // Level 25 reads the EventController index of the dragged object itself rather
                    // than selfItem. The dragged object must therefore carry an EventController,
                    // or GetComponent returns null and .index throws.
                    if (transform.GetComponent<EventController>().index == 116 && otherIndex == 203)
                    {
                        LevelItemOperation.Instance.HideAllArrowsButton();
                        LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(true);
                        Destroy(transform.gameObject);
                    }
                    else
                    {
                        // Any other drop on level 25 moves the object back to the position
                        // captured in Start.
                        transform.position = selfStartPosition;
                    }
                    break;
            }
            // Cleared after handling so that a stale target cannot carry over into the next drag.
            other = null;
            otherIndex = -1;
        }
    }

    /// <summary>
    /// Overwritten on every physics step while an overlap lasts. If several colliders overlap, the
    /// one reported last before release becomes the target.
    /// </summary>
    private void OnTriggerStay(Collider collider)
    {
        other = collider.gameObject;
    }

    //离开目标时才清空，松手的那一帧不一定有物理步
    private void OnTriggerExit(Collider collider)
    {
        // Only the object currently stored is cleared. Leaving some other overlapped collider
        // keeps the recorded target.
        if (other == collider.gameObject)
        {
            other = null;
            otherIndex = -1;
        }
    }

    /// <summary>
    /// Plays the closing animations on objects 0 and 1, so both must have Animators with these
    /// states.
    /// </summary>
    public void CloseDoor()
    {
        LevelItemOperation.Instance.AllObjectList[0].GetComponent<Animator>().Play("doorleft_close");
        LevelItemOperation.Instance.AllObjectList[1].GetComponent<Animator>().Play("doorright_close");
    }

    /// <summary>
    /// Reached from the level 2 branch for item 3 on target 101. It runs
    /// FloorOperation.NoSuperWeight first and then CloseDoor.
    /// </summary>
    public void GmmeResult()
    {
        FloorOperation.Instance.NoSuperWeight();
        CloseDoor();
    }
}
