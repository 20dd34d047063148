/*
 * Reacts to clicks on level objects and manages the inventory panel. CreateInventoryItem picks a
 * branch from the level number and the clicked EventController's index. Some branches pass the
 * index to ClickGoodsSomethingEvent, which writes it onto the InventoryItemObject template and
 * opens MainController's give-goods panel; others toggle LevelItemOperation's AllObjectList
 * entries, play Animator states or set MainController.message. AddInventoryItem instantiates that
 * template under this transform, runs a few level-specific hooks, and then calls
 * InventoryCompound. InventoryCompound scans the children by clone name and removes a level's
 * ingredient items once all of them are held.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventotyOperation : MonoBehaviour
{
    /// <summary>
    /// Template for every inventory entry: ClickGoodsSomethingEvent stores the picked item's index
    /// on its InventoryItem component, and AddInventoryItem reads that index back when it clones
    /// the template under this transform, so the two calls share this one object.
    /// </summary>
    public GameObject InventoryItemObject;
    /// <summary>
    /// Static access point assigned in Awake; if more than one instance exists, the last one to
    /// awaken is the one other scripts reach.
    /// </summary>
    public static InventotyOperation InventotyInstance;
    /// <summary>
    /// Image cycle counter for level 5 only; as an instance field it keeps its value between clicks
    /// for as long as this component lives.
    /// </summary>
    private int clickNum;
    /// <summary>
    /// Separate counter for the same image cycle in level 15, so progress there does not start from
    /// where level 5 stopped.
    /// </summary>
    private int clickNum1;
    [HideInInspector]
    public bool isCanEat;
    /// <summary>
    /// Scratch flags for InventoryCompound: each one marks that one ingredient of the current level
    /// was found among the children. They are reset at the start of every call.
    /// </summary>
    private bool condition_one;
    private bool condition_two;
    private bool condition_three;

    // Use this for initialization
    void Awake()
    {
        // Set in Awake rather than Start, so other scripts that use the instance in their own
        // Start find it already assigned.
        InventotyInstance = this;
    }

    public void CreateInventoryItem(Transform ClickObject, int indexNum)
    {
    }

    /// <summary>
    /// Central click handler: levelNum picks the level branch and Object.index picks the reaction.
    /// A level or index with no branch does nothing. Many branches read or write shared state on
    /// LevelItemOperation.Instance and MainController.MainInstance, so both must exist before a
    /// click arrives.
    /// </summary>
    public void CreateInventoryItem(EventController Object, int levelNum)
    {
        // Level 0 has no reactions; returning here skips the switch entirely.
        if (levelNum == 0)
        {
            return;
        }
        //从对话传过来的有东西就显示出来
        switch (levelNum)
        {
            case 1:
                // Pick-up pattern used throughout: the index goes to ClickGoodsSomethingEvent,
                // which records it on the template and opens the give panel, and then the clicked
                // scene object is destroyed.
                ClickGoodsSomethingEvent(Object.index);
                // Unity's Destroy takes effect at the end of the frame, so code later in this same
                // call can still read Object.index and Object.transform, as the level 2 checks
                // below do.
                Destroy(Object.gameObject);
                break;
            case 2:
                ClickGoodsSomethingEvent(Object.index);
                Destroy(Object.gameObject);
                if (Object.index == 3)
                {
                    //显示压弯的铁丝
                    LevelItemOperation.Instance.AllObjectList[5].gameObject.SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[6].gameObject.SetActive(true);
                }
                else if (Object.index == 100)
                {
                    //切换为生气图片
                    LevelItemOperation.Instance.AllObjectList[4].gameObject.SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[10].gameObject.SetActive(true);
                    // The clicked object's parent must carry an Animator; if it has none,
                    // GetComponent returns null and Play throws.
                    Object.transform.parent.GetComponent<Animator>().Play("women_anger");
                    // Writes a numeric code into MainController.message. Its meaning is decided by
                    // MainController, and the same pattern with other values recurs in later
                    // levels.
                    MainController.MainInstance.message = 0;
                }
                break;
            case 3:
                // In level 3 only index 5 is picked up. Indexes 103 and 104 just change the scene
                // and leave the clicked object in place, so they can be clicked again.
                if (Object.index == 103)
                {
                    LevelItemOperation.Instance.AllObjectList[3].gameObject.SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[4].gameObject.SetActive(true);
                }
                else if (Object.index == 104)
                {
                    Object.transform.parent.GetComponent<Animator>().Play("mouse_move");
                }
                else if (Object.index == 5)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                break;
            case 4:
                if (Object.index == 6)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 137)
                {
                    // GetChild(0) needs AllObjectList[3] to have at least one child; otherwise
                    // Unity throws an out-of-bounds exception.
                    LevelItemOperation.Instance.AllObjectList[3].transform.GetChild(0).gameObject.SetActive(true);
                    Destroy(Object.gameObject);
                }
                break;
            case 5:
                if (Object.index == 7)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 105)
                {
                    LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                    // Here the elements are used as GameObjects directly, so AllObjectList[5] must
                    // carry an Animator with a state of this name for the animation to play.
                    LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("grandema_anger");
                    LevelItemOperation.Instance.AllObjectList[10].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[9].SetActive(true);
                    MainController.MainInstance.message = 13;
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 66)
                {
                    LevelItemOperation.Instance.AllObjectList[12].SetActive(true);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 67)
                {
                    // Advances the level 5 counter, wrapping after 3. From a fresh 0 the clicks
                    // give 1, 2, 3, then 4 resets to 0, so the sequence repeats with period four.
                    clickNum++;
                    if (clickNum > 3)
                    {
                        clickNum = 0;
                    }
                    // Loads the sprite named "hair" plus the counter from a Resources folder. For
                    // example, a counter of 2 loads "hair2". If no such sprite exists, the cast
                    // yields null and the Image shows no sprite.
                    Object.GetComponent<Image>().sprite = Resources.Load("hair" + clickNum, typeof(Sprite)) as Sprite;
                }
                break;
            case 6:
                // Indexes 8, 10 and 11 are all picked up the normal way; only index 8 also
                // destroys AllObjectList[9] first.
                if (Object.index == 8 || Object.index == 10 || Object.index == 11)
                {
                    if (Object.index == 8)
                    {
                        // This destroys the whole list element, not only a child. Any later use of
                        // AllObjectList[9] in this level then reaches a destroyed object.
                        Destroy(LevelItemOperation.Instance.AllObjectList[9]);
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                break;
            case 7:
                if (Object.index == 12)
                {
                    // condition7_0 on LevelItemOperation gates both index 12 and index 13. The
                    // flag is only read here, so whatever sets it must run before these clicks.
                    if (LevelItemOperation.Instance.condition7_0)
                    {
                        LevelItemOperation.Instance.AllObjectList[7].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[3].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                    }
                    else
                    {
                        // Failure path shared with index 13 and, in a slightly longer form, with
                        // index 107: set message 6, play the anger state on AllObjectList[4], and
                        // hide AllObjectList[9].
                        MainController.MainInstance.message = 6;
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("brother_anger");
                        LevelItemOperation.Instance.AllObjectList[9].SetActive(false);
                    }
                }
                else if (Object.index == 13)
                {
                    // With the flag set, index 13 undoes the element swap made by index 12 (8 and
                    // 3 off, 2 on) and then picks up the clicked object.
                    if (LevelItemOperation.Instance.condition7_0)
                    {
                        LevelItemOperation.Instance.AllObjectList[8].SetActive(false);
                        LevelItemOperation.Instance.AllObjectList[2].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                        ClickGoodsSomethingEvent(Object.index);
                        Destroy(Object.gameObject);
                    }
                    else
                    {
                        MainController.MainInstance.message = 6;
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("brother_anger");
                        LevelItemOperation.Instance.AllObjectList[9].SetActive(false);
                    }
                }
                else if (Object.index == 107)
                {
                    // Index 107 always takes the failure path without checking condition7_0, and
                    // also hides 5 and shows 10.
                    MainController.MainInstance.message = 6;
                    LevelItemOperation.Instance.AllObjectList[5].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[10].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("brother_anger");
                    LevelItemOperation.Instance.AllObjectList[9].SetActive(false);
                }
                break;

            case 8:
                if (Object.index == 14)
                {
                    // Level 8 pairs each pick-up with an animation: index 14 plays its state
                    // before the pick-up, and index 15 plays its state after the object is
                    // destroyed.
                    LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("pengge_change");
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 15)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                    LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("dog_back");
                }
                break;
            case 9:
                // Both indexes are picked up; index 17 also switches the Animator on
                // AllObjectList[7] first.
                if (Object.index == 16 || Object.index == 17)
                {
                    if (Object.index == 17)
                    {
                        LevelItemOperation.Instance.AllObjectList[7].GetComponent<Animator>().Play("fashion_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 109)
                {
                    // Index 109 sets message 5, swaps element 6 for 11 and 3 for 4, plays the
                    // parent Animator state on element 2, and removes the clicked object.
                    MainController.MainInstance.message = 5;
                    LevelItemOperation.Instance.AllObjectList[6].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[11].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[4].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("parent_anger");
                    Destroy(Object.gameObject);
                }
                break;
            case 10:
                // Three pick-ups in level 10; only index 19 also plays an animation, on
                // AllObjectList[5].
                if (Object.index == 19 || Object.index == 20 || Object.index == 22)
                {
                    if (Object.index == 19)
                    {
                        LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("property_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 110)
                {
                    MainController.MainInstance.message = 1;
                    LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[12].SetActive(true);
                    // Elements 9 and 10 are destroyed outright rather than hidden, so they cannot
                    // be reactivated later in this level.
                    Destroy(LevelItemOperation.Instance.AllObjectList[9]);
                    Destroy(LevelItemOperation.Instance.AllObjectList[10]);
                    LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("horse_anger");
                }
                break;
            case 11:
                // Index 4 is also handled in level 11; because branches are chosen by level first,
                // the same index can do different things on different levels.
                if (Object.index == 4 || Object.index == 23 || Object.index == 24)
                {
                    if (Object.index == 24)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("star_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 111)
                {
                    // Index 111 sets message 7, swaps element 3 for 9, plays the fans animation on
                    // element 2, and removes the clicked object.
                    MainController.MainInstance.message = 7;
                    LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[9].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("fans_anger");
                    Destroy(Object.gameObject);
                }
                break;
            case 12:
                // Index 57 plays the change state on AllObjectList[9] before the normal pick-up.
                if (Object.index == 57)
                {
                    LevelItemOperation.Instance.AllObjectList[9].GetComponent<Animator>().Play("fish_change");
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 211)
                {
                    // Indexes 211, 212 and 213 form a chain: each hides the element shown by the
                    // previous step and shows the next one (4 to 5, 5 to 6, 6 to 7 and 8). The
                    // clicked objects are not destroyed.
                    LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[5].SetActive(true);
                }
                else if (Object.index == 212)
                {
                    LevelItemOperation.Instance.AllObjectList[5].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[6].SetActive(true);
                }
                else if (Object.index == 213)
                {
                    LevelItemOperation.Instance.AllObjectList[6].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                }
                break;
            case 13:
                // Index 20 is accepted here as well as in level 10; only index 29 plays the
                // property animation.
                if (Object.index == 29 || Object.index == 20)
                {
                    if (Object.index == 29)
                    {
                        LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("property_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 112)
                {
                    // Index 112 sets message 2 and changes five elements at once: 8, 6 and 7 are
                    // shown, 4 and 2 are hidden.
                    LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                    MainController.MainInstance.message = 2;
                    LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[6].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                }
                break;
            case 14:
                // Two plain pick-ups in level 14.
                if (Object.index == 33 || Object.index == 32)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 105)
                {
                    // Index 105 also appears in level 5 with a different effect. Here it first
                    // hides the arrow buttons through LevelItemOperation, then sets message 13.
                    LevelItemOperation.Instance.HideAllArrowsButton();
                    MainController.MainInstance.message = 13;
                    LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("grandema_hair");
                    LevelItemOperation.Instance.AllObjectList[13].SetActive(true);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 138)
                {
                    LevelItemOperation.Instance.AllObjectList[7].transform.GetChild(0).gameObject.SetActive(true);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 139)
                {
                    // Indexes 139, 140 and 141 are three-way switches between AllObjectList
                    // elements 14, 15 and 4. All three are removed from FrontPeopleList, and then
                    // only the chosen one is shown and added, so at most one of them stays in the
                    // list after each click.
                    try
                    {
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[14]);
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[4]);
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[15]);
                    }
                    catch (System.Exception)
                    {
                        // A failure during the removals is only logged, and the swap below still
                        // runs.
                        print("没找到目标");
                    }
                    // Index 139 makes element 15 the visible one and the only one of the three
                    // added back.
                    LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[14].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[15].SetActive(true);
                    LevelItemOperation.Instance.FrontPeopleList.Add(LevelItemOperation.Instance.AllObjectList[15]);
                }
                else if (Object.index == 140)
                {
                    try
                    {
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[14]);
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[4]);
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[15]);
                    }
                    catch (System.Exception)
                    {
                        print("没找到目标");
                    }
                    // Index 140 makes element 14 the visible one.
                    LevelItemOperation.Instance.AllObjectList[4].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[15].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[14].SetActive(true);
                    LevelItemOperation.Instance.FrontPeopleList.Add(LevelItemOperation.Instance.AllObjectList[14]);
                }
                else if (Object.index == 141)
                {
                    try
                    {
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[14]);
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[4]);
                        LevelItemOperation.Instance.FrontPeopleList.Remove(LevelItemOperation.Instance.AllObjectList[15]);
                    }
                    catch (System.Exception)
                    {
                        print("没找到目标");
                    }
                    // Index 141 makes element 4 the visible one again.
                    LevelItemOperation.Instance.AllObjectList[14].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[15].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[4].SetActive(true);
                    LevelItemOperation.Instance.FrontPeopleList.Add(LevelItemOperation.Instance.AllObjectList[4]);
                }
                break;
            case 15:
                // Both indexes are picked up. Index 34 first destroys the second child of
                // AllObjectList[5], which needs at least two children, and index 35 plays the self
                // change state on element 3.
                if (Object.index == 35 || Object.index == 34)
                {
                    if (Object.index == 34)
                    {
                        Destroy(LevelItemOperation.Instance.AllObjectList[5].transform.GetChild(1).gameObject);
                    }
                    else if (Object.index == 35)
                    {
                        LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("self_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 208)
                {
                    // Index 208 only shows AllObjectList[5]. The final else branch below hides it
                    // again for any other index.
                    LevelItemOperation.Instance.AllObjectList[5].SetActive(true);
                }
                else if (Object.index == 67)
                {
                    clickNum1++;
                    if (clickNum1 > 3)
                    {
                        clickNum1 = 0;
                    }
                    Object.GetComponent<Image>().sprite = Resources.Load("hair" + clickNum1, typeof(Sprite)) as Sprite;
                }
                else
                {
                    // Catch-all for every other index clicked in level 15: show element 6 and hide
                    // element 5, with any exception only logged.
                    try
                    {
                        LevelItemOperation.Instance.AllObjectList[6].SetActive(true);
                        LevelItemOperation.Instance.AllObjectList[5].SetActive(false);
                    }
                    catch (System.Exception)
                    {
                        print("null");
                    }
                }
                break;
            case 16:
                // Three pick-ups; index 37 also plays the change state on AllObjectList[5].
                if (Object.index == 37 || Object.index == 38 || Object.index == 39)
                {
                    if (Object.index == 37)
                    {
                        LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("bigmom_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                break;
            case 17:
                // Index 41 and index 42 set different states on the same Animator on
                // AllObjectList[6]; index 43 is a plain pick-up.
                if (Object.index == 41 || Object.index == 42 || Object.index == 43)
                {
                    if (Object.index == 41)
                    {
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("pengge_0");
                    }
                    else if (Object.index == 42)
                    {
                        LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("pengge_2");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 143)
                {
                    // Index 143 hides the arrow buttons, sets message 15 and plays the anger
                    // state. Unlike most branches, it does not destroy the clicked object.
                    LevelItemOperation.Instance.HideAllArrowsButton();
                    MainController.MainInstance.message = 15;
                    LevelItemOperation.Instance.AllObjectList[11].GetComponent<Animator>().Play("fat_anger");
                }
                break;
            case 18:
                // Index 9 destroys AllObjectList[2] before the pick-up. Later use of element 2 in
                // this level reaches a destroyed object.
                if (Object.index == 9 || Object.index == 44 || Object.index == 45)
                {
                    if (Object.index == 9)
                    {
                        Destroy(LevelItemOperation.Instance.AllObjectList[2]);
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 110)
                {
                    // Index 110 was also handled in level 10; here it swaps 5 for 6 and plays the
                    // horse state on element 3 instead of element 2.
                    MainController.MainInstance.message = 1;
                    LevelItemOperation.Instance.AllObjectList[5].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[6].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("horse_anger");
                    Destroy(Object.gameObject);
                }
                break;
            case 19:
                // Index 47 animates element 5 and index 50 animates element 4; index 48 is picked
                // up with no animation.
                if (Object.index == 47 || Object.index == 48 || Object.index == 50)
                {
                    if (Object.index == 47)
                    {
                        LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("parent_change");
                    }
                    else if (Object.index == 50)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("waimai_change");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 119)
                {
                    // Index 119 sets message 11, shows 7, hides 2 and the arrow buttons, and
                    // removes the clicked object.
                    MainController.MainInstance.message = 11;
                    LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                    LevelItemOperation.Instance.HideAllArrowsButton();
                    Destroy(Object.gameObject);
                }
                break;
            case 20:
                // Index 52 plays its state on element 4 before the pick-up; index 53 is a plain
                // pick-up.
                if (Object.index == 53 || Object.index == 52)
                {
                    if (Object.index == 52)
                    {
                        LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("IT_nocola");
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 120)
                {
                    // Index 120 hides the arrows, sets message 0, swaps element 2 for 9 and plays
                    // the state on element 3.
                    LevelItemOperation.Instance.HideAllArrowsButton();
                    MainController.MainInstance.message = 0;
                    LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[9].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("women_ss");
                    Destroy(Object.gameObject);
                }
                break;
            case 21:
                // Index 210 destroys element 14 for good. After it, the index 122 branch, which
                // hides element 14, reaches a destroyed object.
                if (Object.index == 210)
                {
                    Destroy(LevelItemOperation.Instance.AllObjectList[14]);
                    LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[5].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("loser_find");
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 122)
                {
                    // Index 122 sets message 10, hides 14 and 2, shows 13 and plays the anger
                    // state on element 3.
                    LevelItemOperation.Instance.AllObjectList[14].SetActive(false);
                    MainController.MainInstance.message = 10;
                    LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[13].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("grandema_anger");
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 56)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                break;
            case 22:
                // Index 143 reused from level 17. Here it destroys the parent of
                // AllObjectList[18], plus elements 16 and 17.
                if (Object.index == 143)
                {
                    MainController.MainInstance.message = 15;
                    // The parent of element 18 is destroyed, and with it element 18 itself, so the
                    // text update at the end of this case can only work while this branch has not
                    // run.
                    Destroy(LevelItemOperation.Instance.AllObjectList[18].transform.parent.gameObject);
                    LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("fat_anger");
                    Destroy(LevelItemOperation.Instance.AllObjectList[16]);
                    Destroy(LevelItemOperation.Instance.AllObjectList[17]);
                }
                else if (Object.index == 215)
                {
                    // Index 215 acts only after the four-part counter below has set condition22_0.
                    // It then sets condition22_1, removes element 19 and plays the two
                    // door-closing states.
                    if (LevelItemOperation.Instance.condition22_0)
                    {
                        LevelItemOperation.Instance.condition22_1 = true;
                        Destroy(LevelItemOperation.Instance.AllObjectList[19]);
                        LevelItemOperation.Instance.AllObjectList[0].GetComponent<Animator>().Play("doorleft_close");
                        LevelItemOperation.Instance.AllObjectList[1].GetComponent<Animator>().Play("doorright_close");
                    }
                }
                else if (Object.index == 124)
                {
                    // Indexes 124 to 127 each reveal one element (12 to 15), add one to
                    // condition22 and destroy the clicked object, so each one counts once per
                    // object.
                    LevelItemOperation.Instance.AllObjectList[12].SetActive(true);
                    LevelItemOperation.Instance.condition22++;
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 125)
                {
                    LevelItemOperation.Instance.AllObjectList[13].SetActive(true);
                    LevelItemOperation.Instance.condition22++;
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 126)
                {
                    LevelItemOperation.Instance.AllObjectList[14].SetActive(true);
                    LevelItemOperation.Instance.condition22++;
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 127)
                {
                    LevelItemOperation.Instance.AllObjectList[15].SetActive(true);
                    LevelItemOperation.Instance.condition22++;
                    Destroy(Object.gameObject);
                }
                // Runs after every level 22 click, whatever the index. Once the counter reaches
                // exactly 4 and condition22_0 is still false, the block fires once; setting
                // condition22_0 inside keeps it from running again. Example: clicks on 124, 125,
                // 126 and 127 give 1, 2, 3, 4, and the fourth click triggers it.
                if (LevelItemOperation.Instance.condition22 == 4 && !LevelItemOperation.Instance.condition22_0)
                {
                    Destroy(LevelItemOperation.Instance.AllObjectList[16]);
                    Destroy(LevelItemOperation.Instance.AllObjectList[17]);
                    LevelItemOperation.Instance.condition22_0 = true;
                    LevelItemOperation.Instance.AllObjectList[2].GetComponent<Animator>().Play("fat_move");
                    // Replaces the text on AllObjectList[18], which needs a UI Text component.
                    // Element 18 must not have been destroyed by the index 143 branch.
                    LevelItemOperation.Instance.AllObjectList[18].GetComponent<Text>().text = "我还是等下一趟吧。";
                }
                break;
            case 23:
                // Index 58 is a plain pick-up.
                if (Object.index == 58)
                {
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 128)
                {
                    // Index 128 sets message 12, hides elements 2 and 3, shows 8 and 7, and
                    // removes the clicked object.
                    MainController.MainInstance.message = 12;
                    LevelItemOperation.Instance.AllObjectList[2].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[3].SetActive(false);
                    LevelItemOperation.Instance.AllObjectList[8].SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[7].SetActive(true);
                    Destroy(Object.gameObject);
                }
                break;
            case 24:
                // Seven collectible indexes share one branch, and all of them are picked up the
                // normal way.
                if (Object.index == 59 || Object.index == 60 || Object.index == 61 || Object.index == 62 || Object.index == 63 || Object.index == 64 || Object.index == 65)
                {
                    // Counts the existing inventory children under this transform. With five or
                    // more, the method returns at once, and the clicked object stays in the scene
                    // because it is not destroyed.
                    if (transform.childCount > 4)
                    {
                        return;
                    }
                    ClickGoodsSomethingEvent(Object.index);
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 129)
                {
                    // Indexes 129 to 133 follow one pattern on elements 3 to 7: reveal the
                    // element's first child, play that element's own change state, and remove the
                    // clicked object.
                    LevelItemOperation.Instance.AllObjectList[3].transform.GetChild(0).gameObject.SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[3].GetComponent<Animator>().Play("zombie129_change");
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 130)
                {
                    LevelItemOperation.Instance.AllObjectList[4].transform.GetChild(0).gameObject.SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("zombie130_change");
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 131)
                {
                    LevelItemOperation.Instance.AllObjectList[5].transform.GetChild(0).gameObject.SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("zombie131_change");
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 132)
                {
                    LevelItemOperation.Instance.AllObjectList[6].transform.GetChild(0).gameObject.SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[6].GetComponent<Animator>().Play("zombie132_change");
                    Destroy(Object.gameObject);
                }
                else if (Object.index == 133)
                {
                    LevelItemOperation.Instance.AllObjectList[7].transform.GetChild(0).gameObject.SetActive(true);
                    LevelItemOperation.Instance.AllObjectList[7].GetComponent<Animator>().Play("zombie133_change");
                    Destroy(Object.gameObject);
                }
                break;
            case 25:
                // Index 142 hides the arrows, sets message 16 and plays anger states on two
                // Animators, elements 4 and 5.
                if (Object.index == 142)
                {
                    LevelItemOperation.Instance.HideAllArrowsButton();
                    MainController.MainInstance.message = 16;
                    LevelItemOperation.Instance.AllObjectList[4].GetComponent<Animator>().Play("xinniang_anger");
                    LevelItemOperation.Instance.AllObjectList[5].GetComponent<Animator>().Play("xinlang_anger");
                    Destroy(Object.gameObject);
                }
                break;
            default:
                break;
        }
    }
    //对话结束给予物体的事件
    public void ClickGoodsSomethingEvent(int index)
    {
        // Publishes the index as a string through MainController's static GiveGoodsName and opens
        // the give panel. It also stores the index on the template, so the next AddInventoryItem
        // clones an item carrying this index.
        MainController.GiveGoodsName = index.ToString();
        MainController.MainInstance.GameGiveGoodsPanelShow();
        InventoryItemObject.GetComponent<InventoryItem>().InventoryItemIndex = index;
    }

    public void ClickGoodsSomethingEvent(string goodsName, int levelNum)
    {
    }
    /// <summary>
    /// 将物体的信息保存到背包的脚本
    /// </summary>
    /// 公用的增加背包物品类
    public void AddInventoryItem()
    {
        // The pick-up sound, AudiosList[7], plays only while isSoundPlay is false, so AudiosList
        // must hold at least eight entries.
        if (!MainController.MainInstance.isSoundPlay)
        {
            MainController.MainInstance.AudiosList[7].Play();
        }
        // Clones the template as a child of this transform. Unity names the clone after the
        // template with "(Clone)" appended, which is the form InventoryCompound matches on.
        Instantiate(InventoryItemObject, transform);
        //特殊物体
        if (LevelItemOperation.Instance.IndexNum == 1 && PlayerPrefs.GetInt("GameFirst") == 0)
        {
            // Only on level 1 while the PlayerPrefs key GameFirst reads 0, which is also GetInt's
            // default when the key is absent: items with index 0 and 1 advance
            // LevelItemOperation's first-game steps.
            if (InventoryItemObject.GetComponent<InventoryItem>().InventoryItemIndex == 0)
            {
                LevelItemOperation.Instance.FirstGame_2();
            }
            else if (InventoryItemObject.GetComponent<InventoryItem>().InventoryItemIndex == 1)
            {
                LevelItemOperation.Instance.FirstGame_3();
            }
        }
        else if (LevelItemOperation.Instance.IndexNum == 8)
        {
            // On level 8, adding the item with index 15 sets message 8 and shows
            // AllObjectList[12].
            if (InventoryItemObject.GetComponent<InventoryItem>().InventoryItemIndex == 15)
            {
                MainController.MainInstance.message = 8;
                LevelItemOperation.Instance.AllObjectList[12].SetActive(true);
            }
        }
        // Combination check runs after every addition, so a set is detected on the addition that
        // completes it.
        InventoryCompound();
    }

    private void InventoryCompound()
    {
        // Reset so that items found in an earlier call cannot satisfy the current check.
        condition_one = false;
        condition_two = false;
        condition_three = false;

        //索引物体互动
        switch (LevelItemOperation.Instance.IndexNum)
        {
            case 1:
                // GetComponentsInChildren includes this transform itself and, by default, only
                // active objects, so inactive inventory entries are not counted as found.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "1sun(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "1grass-chinese(Clone)")
                    {
                        condition_two = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "1cross(Clone)")
                    {
                        condition_three = true;
                    }
                }

                // Level 1 needs all three items. Unlike the other levels, it then destroys every
                // child of the inventory, not only the three ingredients.
                if (condition_one && condition_two && condition_three)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        // Because Destroy is deferred to the end of the frame, childCount and the
                        // child indexes stay stable while this loop runs.
                        Destroy(transform.GetChild(i).gameObject);
                    }
                    // Hands the combination name and the current level to the string overload
                    // after the ingredients are removed.
                    ClickGoodsSomethingEvent("grass", LevelItemOperation.Instance.IndexNum);
                }
                break;
            case 2:
                break;
            case 3:
                // Level 3 needs both named items. The removal loop destroys every child with
                // either name, so duplicates of an ingredient are all consumed.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "3scarf(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "3perfume(Clone)")
                    {
                        condition_two = true;
                    }
                }
                // Example: holding the two level 3 items plus one other item destroys only the two
                // matching children and keeps the third.
                if (condition_one == true && condition_two == true)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).name == "3scarf(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "3perfume(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                    }
                    ClickGoodsSomethingEvent("perfumescarf", LevelItemOperation.Instance.IndexNum);
                }
                break;
            case 4:
                // Level 4 needs three named items, and all three are removed by name before the
                // combination name is passed on.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "4album(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "4sugar(Clone)")
                    {
                        condition_two = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "4mouse(Clone)")
                    {
                        condition_three = true;
                    }
                }
                if (condition_one == true && condition_two == true && condition_three == true)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).name == "4album(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "4sugar(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "4mouse(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                    }
                    ClickGoodsSomethingEvent("mouse_album", LevelItemOperation.Instance.IndexNum);
                }
                break;
            case 6:
                // Level 6 uses the same two-ingredient pattern with its own names.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "6oilpaintpaper(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "6penblack(Clone)")
                    {
                        condition_two = true;
                    }
                }
                if (condition_one == true && condition_two == true)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).name == "6oilpaintpaper(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "6penblack(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                    }
                    ClickGoodsSomethingEvent("amulet", LevelItemOperation.Instance.IndexNum);
                }
                break;
            case 8:
                // Level 8 combines two items. It runs in the same AddInventoryItem call as the
                // level 8 index 15 hook above, after that hook.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "8paper(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "8pen(Clone)")
                    {
                        condition_two = true;
                    }
                }
                if (condition_one == true && condition_two == true)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).name == "8paper(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "8pen(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                    }
                    ClickGoodsSomethingEvent("horse", LevelItemOperation.Instance.IndexNum);
                }
                break;
            case 9:
                // Level 9 uses the same two-ingredient pattern.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "9headache(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "9hat(Clone)")
                    {
                        condition_two = true;
                    }
                }
                if (condition_one == true && condition_two == true)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).name == "9headache(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "9hat(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                    }
                    ClickGoodsSomethingEvent("godhat", LevelItemOperation.Instance.IndexNum);
                }
                break;
            case 10:
                // Level 10 scans for three names, but the test and the removal below use only the
                // first two, so a held third item stays in the inventory.
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "10engine(Clone)")
                    {
                        condition_one = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "10skateboard(Clone)")
                    {
                        condition_two = true;
                    }
                }
                foreach (Transform item in GetComponentsInChildren<Transform>())
                {
                    if (item.name == "10screwdriver(Clone)")
                    {
                        condition_three = true;
                    }
                }
                if (condition_one == true && condition_two == true)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).name == "10engine(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                        else if (transform.GetChild(i).name == "10skateboard(Clone)")
                        {
                            Destroy(transform.GetChild(i).gameObject);
                        }
                    }
                    ClickGoodsSomethingEvent("superskateboard", LevelItemOperation.Instance.IndexNum);
                }
                break;
        }
    }
}
