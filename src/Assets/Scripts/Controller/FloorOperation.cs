/*
 * Sets up a level's floor and elevator scene when the level starts. Only the level whose IndexNum
 * is 1 runs the door sequence. There, the stored GameFirst value picks between the door-opening
 * animations and the doors already open. Every other level just shows a fixed child object.
 * SuperWeight and NoSuperWeight toggle that object by its hierarchy position. Instance is set in
 * Awake, so it is ready before any Start runs.
 */
using UnityEngine;

public class FloorOperation : MonoBehaviour
{
    public static FloorOperation Instance;

    LevelItemOperation LevelItemOperation;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Only level 1 gets the door logic. The field below is filled from the parent object only
        // in this branch, so the parent must carry a LevelItemOperation whose AllObjectList has at
        // least 15 entries.
        if (LevelItemOperation.Instance.IndexNum == 1)
        {
            LevelItemOperation = transform.parent.GetComponent<LevelItemOperation>();
            // GameFirst is 0 when MainController created the key at startup. In that case the
            // doors animate open and items 2 to 4 appear; otherwise the doors start in their open
            // idle state and items 5 to 8 and 14 appear.
            if (PlayerPrefs.GetInt("GameFirst") == 0)
            {
                NoSuperWeight();
                LevelItemOperation.AllObjectList[2].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[3].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[4].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[0].GetComponent<Animator>().Play("doorleft_open");
                LevelItemOperation.AllObjectList[1].GetComponent<Animator>().Play("doorright_open");

            }
            else
            {
                LevelItemOperation.AllObjectList[0].GetComponent<Animator>().Play("doorleftopen_Idle");
                LevelItemOperation.AllObjectList[1].GetComponent<Animator>().Play("doorrightopen_Idle");
                LevelItemOperation.AllObjectList[5].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[6].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[7].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[8].gameObject.SetActive(true);
                LevelItemOperation.AllObjectList[14].gameObject.SetActive(true);
                SuperWeight();
            }
        }
        else {
            SuperWeight();
        }
    }

    public void SuperWeight() {
        // The path is fixed by hierarchy order: child 1, then its child 24. Reordering children in
        // the scene changes which object gets toggled.
        transform.GetChild(1).GetChild(24).gameObject.SetActive(true);
    }

    public void NoSuperWeight() {
        transform.GetChild(1).GetChild(24).gameObject.SetActive(false);
        transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
    }
}
