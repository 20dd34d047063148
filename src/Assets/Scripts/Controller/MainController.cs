/*
 * Runs the game's screen flow by turning the start, level select, level, result, hint, menu, gift
 * and demo panels on and off. ShowLevelPanel instantiates the chosen level prefab under
 * AllLevelPanel. Every switch first destroys whatever level was there before. Update pauses time
 * while the menu, hint or first video panel is open and restores it otherwise. Levels report their
 * outcome through GameResultIdea, which advances unlocked progress, picks which result view to
 * show and plays the win or lose sound. Progress, per-level hint counts and the first-run flag
 * persist in PlayerPrefs, and other scripts reach this controller through the static MainInstance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainController : MonoBehaviour
{
    //单例
    public static MainController MainInstance;
    //初始化界面
    public GameObject ProjectInitPanel;
    //选择关卡界面
    public GameObject SelectLevelPanel;
    /// <summary>
    /// Holds the SelectLevelItem entries; GameResultIdea updates them when progress advances.
    /// </summary>
    public GameObject SelectLevelParent;
    /// <summary>
    /// Parent of the currently loaded level instance; it is emptied before each load and when
    /// returning to the start screen.
    /// </summary>
    public GameObject AllLevelPanel;
    //游戏结果界面
    public GameObject GameResultPanel;
    //游戏提示界面
    public GameObject GameHintPanel;
    //提示界面显示信息
    public List<Text> HindMessageList = new List<Text>();
    //游戏失败图片
    public GameObject DefeatMessageImage0;
    /// <summary>
    /// Both defeat images always receive the same sprite, "defaet" plus message.
    /// </summary>
    public GameObject DefeatMessageImage1;
    //游戏操作界面
    public GameObject GameOperationPanel;
    //赠送物品界面
    public GameObject GiveGoodsPanel;
    /// <summary>
    /// Its Image shows the Resources sprite named by GiveGoodsName.
    /// </summary>
    public GameObject GiveGoodsPhoto;
    //开场图界面
    public GameObject ViewAdaptPanel;
    //演示图界面
    public GameObject PhotoShowPanel;
    //看视频界面
    public GameObject VideoShowPanel;
    /// <summary>
    /// Opened by GameHintLoad_1; unlike VideoShowPanel, it is not part of the pause check in
    /// Update.
    /// </summary>
    public GameObject VideoShowPanel_1;
    //网络不佳提示界面
    public GameObject NetworkPanel;
    //赠送物品名称记录
    public static string GiveGoodsName;

    //整个游戏玩家游戏次数
    int PlayerGameCounts = 0;
    //游戏关卡数（也即游戏最大关卡数）
    public int AllLevelNumber;
    //可进去的游戏关卡数
    public int CurrentLevelNumber = 5;
    //当前关卡数
    public static int CurrentSelectLevel;
    //当前提示信息提示次数
    public static int CurrentHindCount;
    //加载关卡判断条件
    public bool isLoadLevel = false;
    //是否开始游戏（是否静音）
    public bool isSoundPlay = false;
    //游戏失败时进入失败选择界面图片判断
    public int message;

    //音频集合
    public List<AudioSource> AudiosList = new List<AudioSource>();

    void Awake()
    {
        // Set in Awake so other components can use MainInstance from their own Start. AudiosList
        // needs at least seven entries, because indexes 2, 3, 4 and 6 are played directly.
        MainInstance = this;
        //开始播放背景音乐
        AudiosList[4].Play();
    }

    private void Start()
    {
        // GameFirst is created as 0 only when the key is missing, so an existing value is never
        // overwritten here.
        if (!PlayerPrefs.HasKey("GameFirst"))
        {
            PlayerPrefs.SetInt("GameFirst", 0);
        }
        //游戏开始时，仅显示开场界面
        ProjectInitPanel.SetActive(true);
        //其他界面不显示
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);

        //记忆当前玩家可开始的关卡数
        if (PlayerPrefs.HasKey("CurrentLevelNumber"))
        {
            // Saved progress replaces the default of 5 playable levels.
            CurrentLevelNumber = PlayerPrefs.GetInt("CurrentLevelNumber");
        }
        //记忆游戏提示已点击次数
        for (int i = 1; i < 26; i++)
        {
            // Creates keys GameHint1 through GameHint25, one per level, each starting at 0
            // revealed hints; existing counts are left as they are.
            if (!PlayerPrefs.HasKey("GameHint"+i))
            {
                PlayerPrefs.SetInt("GameHint"+i, 0);
            }
        }
    }

    void Update()
    {
        //游戏操作界面出现或者游戏提示界面出现时暂停游戏
        if (GameOperationPanel.activeSelf || GameHintPanel.activeSelf || VideoShowPanel.activeSelf)
        {
            PauseGame();
        }
        else
        {
            ContinueGame();
        }
    }

    #region 游戏操作界面
    //游戏收费广告接入
    public void StartGame()
    {
        SDKAdaptController.instance.HideInterstitial("false");
        if (AllLevelPanel.transform.childCount != 0)
        {
            // Destroy takes effect at the end of the frame, so childCount stays the same during
            // the loop and GetChild(i) remains valid for every index.
            for (int i = 0; i < AllLevelPanel.transform.childCount; i++)
            {
                Destroy(AllLevelPanel.transform.GetChild(i).gameObject);
            }
        }
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(true);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
    }

    //游戏具体关卡界面开启
    public void ShowLevelPanel(int number)
    {
        // isSoundPlay is true while sound is muted: IsSoundPlay disables the audio and then flips
        // the flag to true. So the music restart and the click sound at index 6 happen only when
        // not muted.
        if (!isSoundPlay&&!AudiosList[4].isPlaying)
        {
            AudiosList[4].Play();
        }
        if (!isSoundPlay)
        {
            AudiosList[6].Play();
        }
        //防止关卡叠加
        if (AllLevelPanel.transform.childCount != 0)
        {
            // This clears the previous level so two levels are not stacked under AllLevelPanel.
            // The removal happens at frame end, so for the rest of this frame the old and new
            // instances are both children.
            for (int i = 0; i < AllLevelPanel.transform.childCount; i++)
            {
                Destroy(AllLevelPanel.transform.GetChild(i).gameObject);
            }
        }
        // number is 1-based and maps to LevelList[number - 1], so it must lie between 1 and the
        // list's count. For example, choosing level 3 instantiates LevelList[2].
        CurrentSelectLevel = number;
        print("选择了第" + number + "关");
        Instantiate(LevelController.LevelControllerInstance.LevelList[number - 1].gameObject, AllLevelPanel.transform);
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
    }
    //返回主页面
    public void BackToStartPanel()
    {
        // Leaving to the start screen removes the running level the same deferred way.
        if (AllLevelPanel.transform.childCount != 0)
        {
            for (int i = 0; i < AllLevelPanel.transform.childCount; i++)
            {
                Destroy(AllLevelPanel.transform.GetChild(i).gameObject);
            }
        }
        ProjectInitPanel.SetActive(true);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
    }

    //演示界面开启
    public void PhotoPanelShow()
    {
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(false);
        GameResultPanel.SetActive(false);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        PhotoShowPanel.SetActive(true);
        GiveGoodsPanel.SetActive(false);
    }

    //游戏赠送物品界面开启
    public void GameGiveGoodsPanelShow()
    {
        // GiveGoodsName is static and is expected to be set before this call. If no sprite with
        // that name loads from Resources, the method returns without opening the panel.
        if (Resources.Load(GiveGoodsName, typeof(Sprite)) as Sprite == null)
        {
            return;
        }
        GiveGoodsPhoto.GetComponent<Image>().sprite = Resources.Load(GiveGoodsName, typeof(Sprite)) as Sprite;
        GiveGoodsPanel.SetActive(true);
    }
    //游戏赠送物品界面点击确定按钮触发事件
    public void GiveGoodsPanelOK()
    {
        // Adding the item is delegated to the InventotyOperation singleton after the panel closes.
        GiveGoodsPanel.SetActive(false);
        //将物品添加进背包
        InventotyOperation.InventotyInstance.AddInventoryItem();
    }

    //游戏看广告提示
    public void GameHintLoad()
    {
        SDKAdaptController.instance.HideInterstitial("false");
        // While this panel is active, Update keeps the game paused.
        VideoShowPanel.gameObject.SetActive(true);
    }
    public void GameHintLoad_1()
    {
        SDKAdaptController.instance.HideInterstitial("false");
        // Time keeps running while VideoShowPanel_1 is open, because Update does not check it.
        VideoShowPanel_1.gameObject.SetActive(true);
    }
    public void GameVideoButtonBack()
    {
        SDKAdaptController.instance.HideInterstitial("true");
    }
    public void SDKVideoShow()
    {
        //播放激励视频
        print("开始播放激励视频观看提示");
        // With no network, only the offline notice opens and no video is requested. The "TYPE0"
        // tag separates this request from the "TYPE1" one sent by GameResultIdea.
        if (Application.internetReachability==NetworkReachability.NotReachable)
        {
            NetworkPanel.SetActive(true);
        }
        else
        {
            SDKAdaptController.instance.LoadRewardVideo("TYPE0");
        }
    }

    //游戏提示显示
    public void GameHintShow()
    {
        //初始化以前提示点击次数
        CurrentHindCount = PlayerPrefs.GetInt("GameHint" + LevelItemOperation.Instance.IndexNum);
        //初始化提示信息
        for (int i = 0; i < HindMessageList.Count; i++)
        {
            // Clearing first matters: texts left over from a level with more hints would otherwise
            // be counted as hints of this one.
            HindMessageList[i].text = string.Empty;
        }
        //根据关卡赋提示信息
        for (int i = 0; i < HindMessageList.Count; i++)
        {
            // The switch does not depend on i, so it writes the same texts on every pass. Levels
            // 18 to 20 and 24 write indexes up to 3 or 4, so HindMessageList needs at least five
            // entries. A level number outside 1 to 25 leaves every text empty.
            switch (LevelItemOperation.Instance.IndexNum)
            {
                case 1:
                    HindMessageList[0].text = "从地上捡起香蕉";
                    HindMessageList[1].text = "从保洁阿姨处获得垃圾袋";
                    HindMessageList[2].text = "将香蕉装进垃圾袋后扔进垃圾桶";
                    break;
                case 2:
                    HindMessageList[0].text = "伪娘害怕老鼠";
                    HindMessageList[1].text = "油漆工手上的油漆是黑色的";
                    HindMessageList[2].text = "将100t涂成0t";
                    break;
                case 3:
                    HindMessageList[0].text = "小男孩身后藏着东西";
                    HindMessageList[1].text = "仓鼠嘴里的东西想办法弄出来";
                    HindMessageList[2].text = "仓鼠更爱吃柠檬精身上的松子";
                    break;
                case 4:
                    HindMessageList[0].text = "电梯里有个刚下班的程序员";
                    HindMessageList[1].text = "程序员最害怕听到的就是bug";
                    HindMessageList[2].text = "将植物叶子上的虫子放进神奇的录音机里";
                    break;
                case 5:
                    HindMessageList[0].text = "这个boss看起来头发很茂盛";
                    HindMessageList[1].text = "想办法把他的头发吹出去";
                    HindMessageList[2].text = "阿姨的lv里有一根针";
                    break;
                case 6:
                    HindMessageList[0].text = "好听的音乐可以使人心旷神怡";
                    HindMessageList[1].text = "阿姨们拿到扇子可以激发跳舞细胞";
                    HindMessageList[2].text = "扇子在通风口的左上角";
                    break;
                case 7:
                    HindMessageList[0].text = "兄贵向上时点击箱子";
                    HindMessageList[1].text = "兄贵再次向上时拿出女仆装";
                    HindMessageList[2].text = "将女仆装给兄贵穿上";
                    break;
                case 8:
                    HindMessageList[0].text = "这些狗狗貌似对狗粮不感兴趣";
                    HindMessageList[1].text = "男运营的裤子上有狗狗们喜欢的东西";
                    HindMessageList[2].text = "在规定时间内将粑粑托出电梯";
                    break;
                case 9:
                    HindMessageList[0].text = "小男孩很喜欢潮流男孩手中的滑板";
                    HindMessageList[1].text = "电话里藏着一个电机";
                    HindMessageList[2].text = "试试将他们组装以后给到小男孩";
                    break;
                case 10:
                    HindMessageList[0].text = "尝试从男物业身上找到笔和纸";
                    HindMessageList[1].text = "用笔和纸画一幅小马喜欢的画吧";
                    HindMessageList[2].text = "用强力胶水把图画站到外面的墙上";
                    break;
                case 11:
                    HindMessageList[0].text = "明星口袋中装着粉丝们都想要的专辑";
                    HindMessageList[1].text = "将小女孩口袋中的糖和专辑黏在一起";
                    HindMessageList[2].text = "让老鼠拿着粘有糖的专辑将粉丝全部引出电梯";
                    break;
                case 12:
                    HindMessageList[0].text = "鱼篮里有一只河豚";
                    HindMessageList[1].text = "将河豚给柠檬精";
                    HindMessageList[2].text = "河豚受到威胁就会变大，点击柠檬精手中的河豚";
                    break;
                case 13:
                    HindMessageList[0].text = "从物业身上获得纸和笔";
                    HindMessageList[1].text = "使用白色的纸在油漆中沾一下";
                    HindMessageList[2].text = "有钱能使鬼推磨，用画出的100元降服僵尸吧";
                    break;
                case 14:
                    HindMessageList[0].text = "将外卖小哥外卖里面的糖给到小男孩换取娃娃";
                    HindMessageList[1].text = "使用娃娃和小女孩换取魔法棒";
                    HindMessageList[2].text = "使用魔法棒让老奶奶变身吧";
                    break;
                case 15:
                    HindMessageList[0].text = "从boss手中的画里取出金箍";
                    HindMessageList[1].text = "猴子不喜欢被金箍束缚服";
                    HindMessageList[2].text = "将金箍藏进柠檬精的帽子中给猴子吧";
                    break;
                case 16:
                    HindMessageList[0].text = "拿出女职员头上面黄豆发卡里的黄豆";
                    HindMessageList[1].text = "使用带有香味的道具武装自己";
                    HindMessageList[2].text = "将黄豆给到消化不太好的男士";
                    break;
                case 17:
                    HindMessageList[0].text = "使用麦穗将鸡引下去拿到鸡蛋";
                    HindMessageList[1].text = "火警图标处和以往不同";
                    HindMessageList[2].text = "使用回旋镖和鸡蛋给到自己变身正义的超人吧";
                    break;
                case 18:
                    HindMessageList[0].text = "马的尾巴上有个很奇怪的东西";
                    HindMessageList[1].text = "墙上的画中有个“太阳”";
                    HindMessageList[2].text = "电梯的按钮上可以获得“十”";
                    HindMessageList[3].text = "三个道具可以合成马最爱吃的“草”";
                    break;
                case 19:
                    HindMessageList[0].text = "工人的包里又可以拆卸玩具的工具";
                    HindMessageList[1].text = "使用螺丝刀将直升机的螺旋桨拆下";
                    HindMessageList[2].text = "使用螺旋桨和外卖小哥的头盔合成新道具";
                    HindMessageList[3].text = "将新道具戴在甩头女头上";
                    break;
                case 20:
                    HindMessageList[0].text = "刚熬完夜就不要喝可乐了";
                    HindMessageList[1].text = "熊孩子喜欢摇可乐";
                    HindMessageList[2].text = "相比摇可乐熊孩子更喜欢耍棍";
                    HindMessageList[3].text = "猴子的耳朵里好像有东西";
                    HindMessageList[4].text = "将摇完的可乐给到伪娘";
                    break;
                case 21:
                    HindMessageList[0].text = "想办法把胖胖的橘猫引出电梯";
                    HindMessageList[1].text = "绿色的毛线球很招猫咪喜爱";
                    HindMessageList[2].text = "在绿毛衣慌乱的时候剪下他的毛衣吧";
                    break;
                case 22:
                    HindMessageList[0].text = "最后一个上来的人导致电梯超载了";
                    HindMessageList[1].text = "听听每个人对他的想法";
                    HindMessageList[2].text = "在最后五秒内点击关闭电梯门";
                    break;
                case 23:
                    HindMessageList[0].text = "不要和当众抽烟的人正面冲突";
                    HindMessageList[1].text = "摄像头被什么东西挡住了";
                    HindMessageList[2].text = "用扫把清除摄像头上的东西";
                    break;
                case 24:
                    HindMessageList[0].text = "先让阿姨拿上道士服和桃木剑吧";
                    HindMessageList[1].text = "黄=金、绿=木、蓝=水、灰=土、红=火";
                    HindMessageList[2].text = "金克木、木克土、土克水、水克火、火克金";
                    HindMessageList[3].text = "金=金戒指、木=门外绿植、水=柠檬的汗";
                    HindMessageList[4].text = "火=电梯内的火、土=大象画像中的土";
                    break;
                case 25:
                    HindMessageList[0].text = "仔细观察电梯内的情况";
                    HindMessageList[1].text = "我们一定要做一个好人";
                    HindMessageList[2].text = "自己走出电梯等下一辆吧";
                    break;
            }
            // Every entry starts hidden; the ones already earned are reactivated below.
            HindMessageList[i].gameObject.SetActive(false);
        }
        List<Text> ShowMessage = new List<Text>();
        for (int i = 0; i < HindMessageList.Count; i++)
        {
            // Non-empty texts get a 1-based prefix, so the second hint becomes "2、" followed by
            // its text. Each level fills its hints from index 0 without gaps, so ShowMessage.Count
            // equals that level's hint count.
            if (HindMessageList[i].text!=string.Empty)
            {
                HindMessageList[i].text = (i + 1) + "、" + HindMessageList[i].text;
                ShowMessage.Add(HindMessageList[i]);
            }
        }
        // Each call reveals one more hint until all are shown. For a three-hint level with a saved
        // count of 1, this call raises the count to 2 and shows two hints. Once it reaches 3, it
        // stays there.
        if (CurrentHindCount<ShowMessage.Count)
        {
            CurrentHindCount++;
        }
        for (int i = 0; i < CurrentHindCount; i++)
        {
            // Activates the first CurrentHindCount entries, which relies on hints occupying
            // indexes 0 upward. With no hints the count stays 0 and nothing is shown.
            HindMessageList[i].gameObject.SetActive(true);
        }
        //暂停游戏
        GameHintPanel.SetActive(true);
        //保存提示点击次数
        PlayerPrefs.SetInt("GameHint"+LevelItemOperation.Instance.IndexNum, CurrentHindCount);
    }

    //游戏操作菜单显示
    public void GameMenuPanelShow()
    {
        // Opening the menu makes Update set timeScale to 0 from the next frame on.
        GameOperationPanel.SetActive(true);
    }
    //暂停游戏
    public void PauseGame()
    {
        // Stops scaled game time; Update calls this every frame while a pausing panel is open.
        Time.timeScale = 0;
    }
    //继续游戏
    public void ContinueGame()
    {
        // Closing both panels keeps the next Update from pausing again, unless VideoShowPanel is
        // still open.
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        Time.timeScale = 1;
    }
    //前往应用市场
    public void WWWGo()
    {
        // Hands the store page address to the platform's URL handler.
        Application.OpenURL("https://itunes.apple.com/cn/app/idYOUR_APP_ID");
    }
    #endregion

    #region 游戏结果界面
    //游戏结果界面显示
    public void  ShowResultPanel()
    {
        // The running level under AllLevelPanel stays in place; only the listed panels change.
        ProjectInitPanel.SetActive(false);
        SelectLevelPanel.SetActive(false);
        //游戏结果操作界面开启
        GameResultPanel.SetActive(true);
        GameOperationPanel.SetActive(false);
        GameHintPanel.SetActive(false);
        GiveGoodsPanel.SetActive(false);
        PhotoShowPanel.SetActive(false);
    }
    //游戏重玩
    public void AgainGame()
    {
        // Restarts by reloading the same level; ShowLevelPanel destroys the running instance
        // first.
        SDKAdaptController.instance.HideInterstitial("false");
        ShowLevelPanel(CurrentSelectLevel);
    }
    //进入下一关
    public void NextGame()
    {
       // Loads the prefab after the current one. For example, CurrentSelectLevel 4 loads
       // LevelList[4], which ShowLevelPanel treats as level 5.
       ShowLevelPanel(CurrentSelectLevel + 1);
    }
    #endregion

    //判断游戏是否静音
    public void IsSoundPlay()
    {
        // Applies the current flag before flipping it. Starting from false, this call disables
        // every AudioSource, shows the sound-close icon and leaves isSoundPlay true. The next call
        // enables them again, restarts the music and shows sound-open.
        foreach (var item in AudiosList)
        {
            item.enabled = isSoundPlay;
        }

        if (isSoundPlay)
        {
            //开始播放背景音乐
            AudiosList[4].Play();
            // Child 5 of the menu panel must carry an Image; its sprite is swapped between the
            // sound-open and sound-close Resources sprites.
            GameOperationPanel.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load("sound-open", typeof(Sprite)) as Sprite;
        }
        else
        {
            GameOperationPanel.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load("sound-close", typeof(Sprite)) as Sprite;
        }
        isSoundPlay = !isSoundPlay;
    }
    //游戏结果判断（成功
    public void GameResultIdea(bool result)
    {
        // The counter is not saved, so it restarts at 0 on each launch. The check passes on
        // results 5, 10, 15 and so on, which request the "TYPE1" reward video. Counts 1 to 4 fail
        // because PlayerGameCounts / 5 is 0.
        PlayerGameCounts++;
        if (PlayerGameCounts / 5 != 0 && PlayerGameCounts % 5 == 0)
        {
            SDKAdaptController.instance.LoadRewardVideo("TYPE1");
            print("播放激励视频");
        }
        //成功
        if (result)
        {
            //成功的时候播放成功的声音
            foreach (var item in AudiosList)
            {
                // When not muted, every source is stopped, including the background music, before
                // the win clip at index 2 plays.
                if (!isSoundPlay)
                {
                    item.Stop();
                }
            }
            if (!isSoundPlay)
            {
                AudiosList[2].Play();
            }
            //将游戏进度保留到失败出去
            if (CurrentSelectLevel == CurrentLevelNumber)
            {
                if (CurrentSelectLevel < 25)
                {
                    CurrentLevelNumber++;
                }
                PlayerPrefs.SetInt("CurrentLevelNumber", CurrentLevelNumber);
                // SetLock is called on every item numbered up to the new value, including items
                // already playable. Inactive items are skipped, since GetComponentsInChildren
                // excludes them by default.
                foreach (var item in SelectLevelParent.GetComponentsInChildren<SelectLevelItem>())
                {
                    if (item.LevelNumber <= CurrentLevelNumber)
                    {
                        item.SetLock();
                    }
                }
            }
            //过关的第25关需要给出提示
            if (CurrentSelectLevel == 25)
            {
                // The result panel has four children. Child 0 shows for wins on levels 1 to 24,
                // child 2 for winning level 25, and child 1 or 3 for defeats; each branch
                // activates exactly one of them.
                GameResultPanel.transform.GetChild(0).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(1).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(2).gameObject.SetActive(true);
                GameResultPanel.transform.GetChild(3).gameObject.SetActive(false);
                ShowResultPanel();
            }
            //过关的另外24关的结果提示
            else
            {
                GameResultPanel.transform.GetChild(0).gameObject.SetActive(true);
                GameResultPanel.transform.GetChild(1).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(2).gameObject.SetActive(false);
                GameResultPanel.transform.GetChild(3).gameObject.SetActive(false);
                ShowResultPanel();
            }
        }
        //失败
        else
        {
            // On defeat, the interstitial call gets "true", the opposite of the "false" sent when
            // a level starts or restarts.
            SDKAdaptController.instance.HideInterstitial("true");
            //失败的时候播放失败的声音
            foreach (var item in AudiosList)
            {
                if (!isSoundPlay)
                {
                    // As in the win branch, all sources stop only when not muted, then the defeat
                    // clip at index 3 plays.
                    item.Stop();
                }
            }
            if (!isSoundPlay)
            {
                AudiosList[3].Play();
            }
            // message must be set before this call with false. It marks the "photo" flag for that
            // number as 1 and selects the "defaet" sprite. For example, message 3 saves photo3 = 1
            // and loads defaet3 into both defeat images.
            PlayerPrefs.SetInt("photo" + message, 1);
                DefeatMessageImage0.GetComponent<Image>().sprite = Resources.Load("defaet" + message, typeof(Sprite)) as Sprite;
                DefeatMessageImage1.GetComponent<Image>().sprite = Resources.Load("defaet" + message, typeof(Sprite)) as Sprite;
                // An isResultDefault value of 1 selects child 1, the generic defeat view; a
                // missing key or any other value selects child 3.
                if (PlayerPrefs.HasKey("isResultDefault")&& PlayerPrefs.GetInt("isResultDefault") == 1)
                {
                    //通用的失败提示
                    GameResultPanel.transform.GetChild(0).gameObject.SetActive(false);
                    GameResultPanel.transform.GetChild(1).gameObject.SetActive(true);
                    GameResultPanel.transform.GetChild(2).gameObject.SetActive(false);
                    GameResultPanel.transform.GetChild(3).gameObject.SetActive(false);
                }
                else
                {
                    //游戏失败提示
                    GameResultPanel.transform.GetChild(0).gameObject.SetActive(false);
                    GameResultPanel.transform.GetChild(1).gameObject.SetActive(false);
                    GameResultPanel.transform.GetChild(2).gameObject.SetActive(false);
                    GameResultPanel.transform.GetChild(3).gameObject.SetActive(true);
                }
                ShowResultPanel();
        }
    }
}
