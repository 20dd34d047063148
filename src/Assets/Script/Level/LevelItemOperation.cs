/*
 * Runs one level's elevator scene. Awake publishes the component as the static Instance, and Start
 * hooks the video and settings buttons to MainController. The FirstGame_ methods step through the
 * tutorial overlays in gameFirstObject; each step hides the previous overlay and shows the next,
 * and two steps also switch on entries of AllObjectList. SceneCut flips between the front and
 * reverse elevator views. isFront, the arrows, the floor display and both people lists then follow
 * whichever sprite is active after the flip. Operation_Click reads IndexNum through Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelItemOperation : MonoBehaviour
{
    public Button VideoButton;
    [Header("关卡名字")]
    public string LevelName;
    [Header("关卡序列号")]
    public int IndexNum;
    [Header("电梯正面")]
    public GameObject ElevatorFrontSprite;
    [Header("电梯反面")]
    public GameObject ElevatorReverseSprite;
    [Header("左箭头图片")]
    public Image ArrowsLeft;
    [Header("右箭头图片")]
    public Image ArrowsRight;
    [Header("游戏设置按钮")]
    public Button GameOperation;
    [Header("新手教程")]
    public List<GameObject> gameFirstObject;
    [Header("电梯右门")]
    public GameObject DoorRightObject;
    [Header("电梯左门")]
    public GameObject DoorLeftObject;
    [Header("电梯楼层按钮")]
    public GameObject ElevatorButton;
    [Header("电梯楼层显示")]
    public GameObject ElevatorShowText;
    [HideInInspector]
    public GameObject NeedHidePeople;
    [HideInInspector]
    public bool isFront = true;            //判断是否是正面
    [HideInInspector]
    public bool isGameFinish = true;       //判断单局是否完成
    [Header("正面显示的人")]
    public List<GameObject> FrontPeopleList = new List<GameObject>();
    [Header("背面显示的人")]
    public List<GameObject> ReversePeopleList = new List<GameObject>();
    [Header("场景内的所有对象")]
    public List<GameObject> AllObjectList = new List<GameObject>();

    //单例模式
    public static LevelItemOperation Instance;
    //新手教程开关
    public bool condition6_0 = false;
    public bool condition7_0 = false;
    public bool condition16_0 = false;
    public bool condition16_1 = false;
    public bool condition17_0 = false;
    public bool condition17_1 = false;
    public int condition22 = 0;
    public bool condition24_0 = false;
    public bool condition24_1 = false;
    public bool condition24_2 = false;
    public bool condition24_3 = false;
    public bool condition24_4 = false;
    public bool condition24_5 = false;
    public bool condition24_6 = false;
    public bool condition24_7 = false;
    public bool condition24_8 = false;
    public bool condition22_0 = false;
    public bool condition22_1 = false;

    //初始化加载函数
    void Awake()
    {
        // Set in Awake so other scripts can reach it from their Start. A later instance replaces
        // an earlier one.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        //初始化游戏界面中的按钮事件
        VideoButton.onClick.AddListener(MainController.MainInstance.GameHintLoad);
        // MainController.MainInstance must already be set when this Start runs, or these lines
        // throw.
        GameOperation.onClick.AddListener(MainController.MainInstance.GameMenuPanelShow);
    }
    //第一关第一步
    public void FirstGame_0()
    {
        // The full sequence needs at least five overlays (indices 0 to 4). Each step hides only
        // the one before it, so the steps are meant to be called in order.
        gameFirstObject[0].SetActive(true);
    }
    //第一关第二步
    public void FirstGame_1()
    {
        gameFirstObject[0].SetActive(false);
        gameFirstObject[1].SetActive(true);
        AllObjectList[5].SetActive(true);  //开启线
    }
    //第一关第三步
    public void FirstGame_2()
    {
        gameFirstObject[1].SetActive(false);
        gameFirstObject[2].SetActive(true);
        // AllObjectList needs at least 15 entries for index 14.
        AllObjectList[14].SetActive(true);
    }
    //第一关第四步
    public void FirstGame_3()
    {
        gameFirstObject[2].SetActive(false);
        gameFirstObject[3].SetActive(true);
    }
    //第一关第五步
    public void FirstGame_4()
    {
        gameFirstObject[3].SetActive(false);
        gameFirstObject[4].SetActive(true);          //最后一步
    }
    //第一关第六步
    public void FirstGame_5()
    {
        //如果最后一步完成
        for (int i = 0; i < gameFirstObject.Count; i++)
        {
            // Hides every overlay whatever step was reached, so it also clears a tutorial that was
            // cut short.
            gameFirstObject[i].gameObject.SetActive(false);
        }
    }
    //场切
    public void SceneCut()
    {
        // Each call swaps the view, so two calls restore the starting side.
        ElevatorFrontSprite.SetActive(!ElevatorFrontSprite.activeSelf);
        ElevatorReverseSprite.SetActive(!ElevatorReverseSprite.activeSelf);
        // Read after the toggle, so isFront is true exactly when the reverse sprite is now hidden.
        isFront = !ElevatorReverseSprite.activeSelf;
        // The floor display is optional, and levels without one skip the repositioning.
        if (ElevatorShowText != null)
        {
            if (ElevatorReverseSprite.activeSelf == true)
            {
                //更改楼层显示信息
                ElevatorShowText.GetComponent<RectTransform>().anchoredPosition3D= new Vector3(-965, 194, 0);
            }
            else
            {
                //更改楼层显示信息
                ElevatorShowText.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-150, 160, 0);
            }
        }
        // The left arrow shows on the reverse side and the right arrow on the front side. With one
        // sprite active, exactly one arrow is visible.
        ArrowsLeft.gameObject.SetActive(ElevatorReverseSprite.activeSelf);
        ArrowsRight.gameObject.SetActive(ElevatorFrontSprite.activeSelf);
        foreach (GameObject front in FrontPeopleList)
        {
            // Destroyed objects compare equal to null in Unity, so people removed by DestroyPeople
            // are skipped here.
            if (front == null)
                continue;
            front.SetActive(ElevatorFrontSprite.activeSelf);
        }
        foreach (GameObject reverse in ReversePeopleList)
        {
            if (reverse == null)
                continue;
            reverse.SetActive(ElevatorReverseSprite.activeSelf);
        }
    }
    //摧毁人物
    public void DestroyPeople()
    {
        // Does nothing when no person has been assigned.
        if (NeedHidePeople == null)
            return;
        Destroy(NeedHidePeople);
    }

    //隐藏左右箭头
    public void HideAllArrowsButton()
    {
        // Hides both arrows whatever the side. The next SceneCut turns one back on.
        ArrowsLeft.gameObject.SetActive(false);
        ArrowsRight.gameObject.SetActive(false);
    }

    //观看视频广告
    public void ShowVideoAD()
    {
        print("点击了电视按钮");
    }
}
