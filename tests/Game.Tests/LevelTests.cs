/*
 * Plays levels through clicks, drags and frames, and checks the effects of the game's level rules:
 * clicks on objects, gifts going into the inventory, drops onto people or objects, the level 1
 * tutorial, turning the elevator around, and winning or losing. Tests that need extra objects
 * build them with scene.Elevator and Target before calling Open. Open puts a "(Clone)" copy of the
 * level into AllLevelPanel, so objects are looked up again by name afterwards. Animators are added
 * wherever a test reads an animation state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LevelTests : GameTest
{
    // 第二关：吓人的老鼠（4）、伪娘（100）
    LevelItemOperation Level2()
    {
        var level = scene.Elevator(2, 14);
        var woman = Target(level.transform, "Woman", 100, 300);
        Scene.Item(Scene.MakeButton("Scare", woman.transform).gameObject, 100, EventType.EventClick);
        Scene.Item(Scene.MakeButton("Mouse", level.transform).gameObject, 4, EventType.EventClick);
        return level;
    }

    [Fact]
    public void ClickingAnObjectRunsTheLevelsRule()
    {
        Launch();
        Level2();
        Open(2);
        // In level 2, clicking index 100 removes the button and leaves message 0 with no panel
        // open; objects 4 and 10 trade visibility.
        Scene.Click(GameObject.Find("Scare"));
        Assert.Null(GameObject.Find("Scare"));
        Assert.True(Playing(GameObject.Find("Woman"), "women_anger"));
        Assert.False(Level.AllObjectList[4].activeSelf);
        Assert.True(Level.AllObjectList[10].activeSelf);
        Assert.Equal(0, Main.message);
        Assert.Empty(Shown());
    }

    [Fact]
    public void GiftIsShownThenAddedToTheInventory()
    {
        Launch();
        Open(1);
        Scene.Click(GameObject.Find("Banana"));
        Assert.Equal(new[] { "GiveGoodsPanel" }, Shown());
        // The gift panel's photo is named after the item index, so the banana, item 0, shows
        // sprite "0" both here and in the inventory.
        Assert.Equal("0", Sprite(Main.GiveGoodsPhoto.transform));
        Scene.Click(scene.GiftOkButton);
        Assert.Empty(Shown());
        Assert.Equal("0", Sprite(Item(0).transform));
        Assert.NotNull(Item(0).GetComponent<Operation_Drag>());
        Assert.True(Main.AudiosList[7].isPlaying);
        // Index 99 matches nothing in level 1, so no panel opens and the inventory keeps its
        // single banana.
        InventotyOperation.InventotyInstance.ClickGoodsSomethingEvent(99);
        Assert.Empty(Shown());
        Assert.Equal(1, InventotyOperation.InventotyInstance.transform.childCount);
    }

    [Fact]
    public void Level8DogFoodGiftStartsTheTimer()
    {
        // Saving 8 unlocks level 8 in the level select, which Open needs in order to click it;
        // LevelSelectUnlocksUpToTheSavedLevel shows that a locked level does not open.
        PlayerPrefs.SetInt("CurrentLevelNumber", 8);
        Launch();
        var level = scene.Elevator(8, 13);
        // The Animator lets Playing read the dog's state after the gift.
        level.AllObjectList[4].AddComponent<Animator>();
        Scene.Item(Scene.MakeButton("Pocket", level.transform).gameObject, 15, EventType.EventClick);
        Open(8);
        // The pocket's gift has index 15, and receiving it in level 8 takes effect at once,
        // without a drag.
        Receive("Pocket");
        Assert.True(Playing(Level.AllObjectList[4], "dog_back"));
        Assert.Equal(8, Main.message);
        Assert.True(Level.AllObjectList[12].activeSelf);
    }

    [Fact]
    public void DraggedItemActsOnAPersonOrGoesBack()
    {
        Launch();
        Level2();
        Open(2);
        Receive("Mouse");
        // Releasing over empty space puts item 4 back under the inventory.
        Scene.Drag(Item(4), new Vector3(-500, 300, 0));
        Assert.Equal(InventotyOperation.InventotyInstance.transform, Item(4).transform.parent);
        // Dropping onto the woman uses up item 4, starts women_run and shows object 2.
        Scene.Drag(Item(4), GameObject.Find("Woman").transform.position);
        Assert.Null(Item(4));
        Assert.True(Playing(GameObject.Find("Woman"), "women_run"));
        Assert.True(Level.AllObjectList[2].activeSelf);
    }

    [Fact]
    public void DropLandsOnTheTargetUnderTheReleaseOnly()
    {
        Launch();
        Level2();
        Open(2);
        Receive("Mouse");
        var drag = Item(4).GetComponent<Operation_Drag>();
        // The drag handlers are driven by hand with one shared PointerEventData, and
        // Input.mousePosition sets where the item moves.
        var data = new PointerEventData(EventSystem.current);
        // 经过目标再移开，落在空处：回到背包
        drag.OnBeginDrag(data);
        Engine.Frame();
        Input.mousePosition = GameObject.Find("Woman").transform.position;
        drag.OnDrag(data);
        // This Frame runs the trigger pass while the item is over the woman, so the item does
        // touch her before it moves away.
        Engine.Frame();
        Input.mousePosition = new Vector3(-500, 300, 0);
        drag.OnDrag(data);
        // This Frame runs the trigger pass after the move away, so the earlier contact has ended
        // before the release.
        Engine.Frame();
        drag.OnEndDrag(data);
        Assert.Equal(InventotyOperation.InventotyInstance.transform, Item(4).transform.parent);
        // 移到目标上，最后一次移动后立即松手
        drag.OnBeginDrag(data);
        Engine.Frame();
        Input.mousePosition = GameObject.Find("Woman").transform.position;
        drag.OnDrag(data);
        Engine.Frame();
        // The item moves over the woman again, with no Frame between this move and the release, so
        // the drop relies on the overlap seen by the previous Frame.
        drag.OnDrag(data);
        drag.OnEndDrag(data);   // 松手的这一帧没有物理步
        // Lets any deferred destroy run before the inventory is searched for item 4.
        Engine.Frame();
        Assert.Null(Item(4));
        Assert.True(Playing(GameObject.Find("Woman"), "women_run"));
    }

    [Fact]
    public void Level12ItemDroppedOnAWrongTargetGoesBack()
    {
        PlayerPrefs.SetInt("CurrentLevelNumber", 12);
        Launch();
        var level = scene.Elevator(12, 10);
        level.AllObjectList[9].AddComponent<Animator>();
        Scene.Item(Scene.MakeButton("Fish", level.transform).gameObject, 57, EventType.EventClick);
        // Two targets, 600 units apart on x, so each drop position overlaps only one of them:
        // index 211 on the left and index 116 on the right.
        Target(level.transform, "Wrong", 211, -300);
        Target(level.transform, "Right", 116, 300);
        Open(12);
        Receive("Fish");
        // The fish, item 57, does nothing to target 211 and goes back to the inventory; on target
        // 116 it is used up, object 4 is shown and object 2 is hidden.
        Scene.Drag(Item(57), GameObject.Find("Wrong").transform.position);
        Assert.Equal(InventotyOperation.InventotyInstance.transform, Item(57).transform.parent);
        Scene.Drag(Item(57), GameObject.Find("Right").transform.position);
        Assert.Null(Item(57));
        Assert.True(Level.AllObjectList[4].activeSelf && !Level.AllObjectList[2].activeSelf);
    }

    [Fact]
    public void Level25SelfIsDraggedOutOfTheElevator()
    {
        PlayerPrefs.SetInt("CurrentLevelNumber", 25);
        Launch();
        var level = scene.Elevator(25, 7);
        Target(level.transform, "Outside", 203, 300);
        var self = Target(level.transform, "Self", 116, -300);
        // The "self" tag and EventDrag make the player's own figure the thing that is dragged, not
        // an inventory item.
        self.tag = "self";
        self.GetComponent<EventController>().eventType = EventType.EventDrag;
        Open(25);
        self = GameObject.Find("Self");
        // A drop away from any target sends the figure back to its start at x = -300.
        Scene.Drag(self, new Vector3(0, 300, 0));
        Assert.Equal(-300, self.transform.position.x);
        // Dropping on the Outside target (203) removes the figure, shows object 2, hides object 3
        // and hides the right arrow.
        Scene.Drag(self, GameObject.Find("Outside").transform.position);
        Assert.Null(GameObject.Find("Self"));
        Assert.True(Level.AllObjectList[2].activeSelf && !Level.AllObjectList[3].activeSelf);
        Assert.False(Level.ArrowsRight.gameObject.activeSelf);
    }

    [Fact]
    public void Level1TutorialRunsToTheBin()
    {
        // Level 1 is the scene's own level, with no Elevator call. On a first game its doors play
        // their opening animations, objects 2 to 4 show, and only floor 0 of the floor strip is
        // lit.
        Launch();
        Open(1);
        var floors = GameObject.Find("Floors").transform;
        Assert.True(Playing(Level.AllObjectList[0], "doorleft_open") && Playing(Level.AllObjectList[1], "doorright_open"));
        Assert.True(Level.AllObjectList.Skip(2).Take(3).All(o => o.activeSelf));
        Assert.True(floors.GetChild(0).gameObject.activeSelf && !floors.GetChild(24).gameObject.activeSelf);
        Receive("Banana");
        Assert.True(Level.gameFirstObject[2].activeSelf);
        // The banana dropped on the bin has no effect at this tutorial step, so item 0 stays.
        Scene.Drag(Item(0), GameObject.Find("Bin").transform.position);
        Assert.NotNull(Item(0));
        Receive("Bag");
        Assert.True(Level.gameFirstObject[3].activeSelf);
        // Dropping item 0 onto item 1 combines them: the gift panel shows item 2's photo, and
        // confirming replaces both with item 2.
        Scene.Drag(Item(0), Item(1).transform.position);
        Assert.Equal("2", Sprite(Main.GiveGoodsPhoto.transform));
        Assert.True(Level.gameFirstObject[4].activeSelf);
        Scene.Click(scene.GiftOkButton);
        // The ?? makes this null only when items 0 and 1 are both gone.
        Assert.Null(Item(0) ?? Item(1));
        Scene.Drag(Item(2), GameObject.Find("Bin").transform.position);
        Assert.Null(Item(2));
        // Binning item 2 ends the tutorial: GameFirst becomes 1 and objects 15 and 16 show;
        // FirstGame_5 then hides every tutorial object.
        Assert.Equal(1, PlayerPrefs.GetInt("GameFirst"));
        Assert.True(Level.AllObjectList[15].activeSelf && Level.AllObjectList[16].activeSelf);
        Level.FirstGame_5();
        Assert.DoesNotContain(Level.gameFirstObject, o => o.activeSelf);

        // With GameFirst now 1, level 1 opens in its later state: doors idle and already open,
        // objects 5 to 8 and 14 shown, object 2 hidden and floor 24 lit.
        Open(1);
        Assert.True(Playing(Level.AllObjectList[0], "doorleftopen_Idle"));
        Assert.True(new[] { 5, 6, 7, 8, 14 }.All(i => Level.AllObjectList[i].activeSelf));
        Assert.False(Level.AllObjectList[2].activeSelf);
        Assert.True(GameObject.Find("Floors").transform.GetChild(24).gameObject.activeSelf);
    }

    [Fact]
    public void ArrowsTurnTheElevatorAround()
    {
        Launch();
        Open(1);
        // The right arrow turns the elevator to its back: the reverse sprite and the reverse
        // people show, the left arrow takes over, and the level text moves to x = -965. The left
        // arrow undoes all of it, with the text back at x = -150.
        Scene.Click(Level.ArrowsRight.gameObject);
        Assert.True(Level.ElevatorReverseSprite.activeSelf && !Level.ElevatorFrontSprite.activeSelf);
        Assert.True(Level.ArrowsLeft.gameObject.activeSelf && !Level.ArrowsRight.gameObject.activeSelf);
        Assert.Equal(-965, Level.ElevatorShowText.GetComponent<RectTransform>().anchoredPosition3D.x);
        Assert.False(Level.isFront);
        Assert.True(Level.ReversePeopleList[0].activeSelf && !Level.FrontPeopleList[0].activeSelf);
        Scene.Click(Level.ArrowsLeft.gameObject);
        Assert.True(Level.isFront && Level.FrontPeopleList[0].activeSelf && !Level.ReversePeopleList[0].activeSelf);
        Assert.Equal(-150, Level.ElevatorShowText.GetComponent<RectTransform>().anchoredPosition3D.x);
        Level.HideAllArrowsButton();
        Assert.False(Level.ArrowsLeft.gameObject.activeSelf || Level.ArrowsRight.gameObject.activeSelf);
        Level.NeedHidePeople = Level.FrontPeopleList[0];
        Level.DestroyPeople();
        // This Frame lets the deferred destroy from DestroyPeople run before Find is called.
        Engine.Frame();
        Assert.Null(GameObject.Find("Cleaner"));
    }

    [Fact]
    public void WinningTheNewestLevelUnlocksTheNext()
    {
        Launch();
        // The level 5 built here is what Open(5) opens later. The assert below shows
        // CurrentLevelNumber is already 5, so winning level 1 writes no CurrentLevelNumber key.
        scene.Elevator(5, 2);
        Open(1);
        Main.GameResultIdea(true);
        Assert.Equal(5, Main.CurrentLevelNumber);
        Assert.False(PlayerPrefs.HasKey("CurrentLevelNumber"));
        Assert.Equal(0, ResultChild());
        // Winning level 5, the newest level, saves 6, shows result child 0 with AudiosList[2], and
        // marks the sixth level button (child 5) as "ok6".
        Open(5);
        Main.GameResultIdea(true);
        Assert.Equal(new[] { "GameResultPanel" }, Shown());
        Assert.Equal(0, ResultChild());
        Assert.True(Main.AudiosList[2].isPlaying);
        Assert.Equal(6, PlayerPrefs.GetInt("CurrentLevelNumber"));
        Assert.Equal("ok6", Sprite(Main.SelectLevelParent.transform.GetChild(5)));
    }

    [Fact]
    public void WinningLevel25ShowsItsOwnScreen()
    {
        PlayerPrefs.SetInt("CurrentLevelNumber", 25);
        Launch();
        scene.Elevator(25, 2);
        Open(25);
        // Winning level 25 shows result child 2 and leaves the saved level at 25 instead of
        // raising it to 26.
        Main.GameResultIdea(true);
        Assert.Equal(2, ResultChild());
        Assert.Equal(25, PlayerPrefs.GetInt("CurrentLevelNumber"));
    }

    [Fact]
    public void LosingSavesThePhotoAndShowsTheFailScreen()
    {
        Launch();
        Level2();
        Open(2);
        // Clicking Scare first puts level 2 in the state that the loss below records.
        Scene.Click(GameObject.Find("Scare"));
        // A loss saves photo0 and shows the defaet0 picture on fail screen 3, plays AudiosList[3],
        // and asks Android to hide the interstitial. Setting isResultDefault to 1 switches later
        // losses to screen 1.
        Main.GameResultIdea(false);
        Assert.Equal(1, PlayerPrefs.GetInt("photo0"));
        Assert.Equal("defaet0", Sprite(Main.DefeatMessageImage0.transform));
        Assert.Equal(3, ResultChild());
        Assert.True(Main.AudiosList[3].isPlaying);
        Assert.Equal("HideInterstitial(true)", Engine.AndroidCalls.Last());
        PlayerPrefs.SetInt("isResultDefault", 1);
        Main.GameResultIdea(false);
        Assert.Equal(1, ResultChild());
    }

    [Fact]
    public void EveryFifthGameLoadsAVideo()
    {
        Launch();
        Open(1);
        // After four losses, no video request has been made.
        for (int i = 0; i < 4; i++) Main.GameResultIdea(false);
        Assert.DoesNotContain("LoadRewardVideo(TYPE1)", Engine.AndroidCalls);
        // The fifth loss requests exactly one TYPE1 video; Assert.Single counts every match in the
        // call log.
        Main.GameResultIdea(false);
        Assert.Single(Engine.AndroidCalls, "LoadRewardVideo(TYPE1)");
    }

    [Fact]
    public void AgainAndNextOpenTheSameOrTheNextLevel()
    {
        Launch();
        // Level2 gives Next a level 2 to open.
        Level2();
        Open(1);
        Receive("Banana");
        Main.GameResultIdea(false);
        // Again rebuilds level 1 as the only child of AllLevelPanel and empties the inventory that
        // held the banana.
        Scene.Click(scene.AgainButton);
        Assert.Equal("Level1(Clone)", Main.AllLevelPanel.transform.GetChild(0).name);
        Assert.Equal(1, Main.AllLevelPanel.transform.childCount);
        Assert.Equal(0, InventotyOperation.InventotyInstance.transform.childCount);
        Main.GameResultIdea(true);
        // After a win, Next replaces the level with level 2, sets IndexNum to 2 and hides every
        // panel.
        Scene.Click(scene.NextButton);
        Assert.Equal("Level2(Clone)", Main.AllLevelPanel.transform.GetChild(0).name);
        Assert.Equal(2, Level.IndexNum);
        Assert.Empty(Shown());
    }

    [Fact]
    public void FloorLampShowsOpenOrClosedPicture()
    {
        Launch();
        // The lamp is built on its own, outside any level; OpenState and CloseState each show
        // exactly one of its two pictures.
        var lamp = Scene.Make("Lamp", null).AddComponent<FloorItem>();
        lamp.OpenPhoto = Scene.Make("Open", lamp.transform);
        lamp.ClosePhoto = Scene.Make("Close", lamp.transform);
        lamp.OpenState();
        Assert.True(lamp.OpenPhoto.activeSelf && !lamp.ClosePhoto.activeSelf);
        lamp.CloseState();
        Assert.True(!lamp.OpenPhoto.activeSelf && lamp.ClosePhoto.activeSelf);
    }
}
