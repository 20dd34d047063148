// Stands in for the Unity scene (not a Unity scene): builds in code the objects that the game's
// scripts are wired to, inactive while their fields are set as the editor would set them, then
// activates them as a scene load does. Click and Drag drive it as Unity's input module would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds and holds what the example drives: the buttons it clicks, the inactive holder of level
/// prefabs, the inventory slot prefab and the level list.
/// </summary>
public class Scene
{
    public Button StartButton, PhotoButton, StoreButton, BackButton, GiftOkButton, ContinueButton, SoundButton,
        AgainButton, NextButton, VideoWatchButton, VideoBackButton;
    public Transform LevelHolder;
    /// <summary>
    /// The inventory slot prefab, made under the inactive Prefabs holder and handed to each level's
    /// InventotyOperation.
    /// </summary>
    GameObject InventoryItem;
    public LevelController Levels;

    /// <summary>
    /// A new root object sits at the world origin, and SetParent keeps that world position, so each
    /// made object starts at world (0, 0, 0). An object made under an inactive parent stays
    /// inactive in the hierarchy even when active is true.
    /// </summary>
    public static GameObject Make(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Listeners are added in the order given, and UnityEvent.Invoke calls them in that order. So
    /// on Watch, SDKVideoShow runs before the panel closes.
    /// </summary>
    public static Button MakeButton(string name, Transform parent, params UnityAction[] onClick)
    {
        var go = Make(name, parent);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        foreach (var call in onClick) button.onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// Sets the world position, not the local one, and returns the component so the call can be
    /// chained, as with the Bin's collider size.
    /// </summary>
    public static T Place<T>(T component, float x, float y) where T : Component
    {
        component.transform.position = new Vector3(x, y, 0);
        return component;
    }

    public static Scene Build()
    {
        var scene = new Scene();
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        // While the canvas is inactive, AddComponent wakes no component, so MainController and the
        // rest get their fields set before Awake. The final SetActive(true) then activates them.
        canvas.SetActive(false);
        var t = canvas.transform;
        var main = canvas.AddComponent<MainController>();

        main.ProjectInitPanel = Make("StartPanel", t);
        scene.StartButton = MakeButton("Start", main.ProjectInitPanel.transform, main.StartGame);
        scene.PhotoButton = MakeButton("Photos", main.ProjectInitPanel.transform, main.PhotoPanelShow);
        scene.StoreButton = MakeButton("Store", main.ProjectInitPanel.transform, main.WWWGo);

        main.SelectLevelPanel = Make("SelectLevelPanel", t);
        scene.BackButton = MakeButton("Back", main.SelectLevelPanel.transform, main.BackToStartPanel);
        main.SelectLevelParent = Make("SelectLevelParent", main.SelectLevelPanel.transform);
        main.SelectLevelParent.AddComponent<SelectLevelOperation>();
        // Level1 to Level25 are the only children of SelectLevelParent, so child i holds
        // LevelNumber i + 1.
        for (int i = 1; i <= 25; i++)
            MakeButton("Level" + i, main.SelectLevelParent.transform).gameObject.AddComponent<SelectLevelItem>().LevelNumber = i;

        main.AllLevelPanel = Make("AllLevelPanel", t);
        main.AllLevelPanel.tag = "ParentObject";

        main.GameResultPanel = Make("GameResultPanel", t);
        // The result panel's children are in the order Win, DefaultLose, Win25, Lose. Win holds
        // the Next button and Lose holds the Again button.
        var win = Make("Win", main.GameResultPanel.transform).transform;
        var defaultLose = Make("DefaultLose", main.GameResultPanel.transform).transform;
        Make("Win25", main.GameResultPanel.transform);
        var lose = Make("Lose", main.GameResultPanel.transform).transform;
        scene.NextButton = MakeButton("Next", win, main.NextGame);
        scene.AgainButton = MakeButton("Again", lose, main.AgainGame);
        // Both defeat images share one name. DefeatMessageImage0 sits under Lose and
        // DefeatMessageImage1 under DefaultLose.
        main.DefeatMessageImage0 = Make("DefeatImage", lose).AddComponent<Image>().gameObject;
        main.DefeatMessageImage1 = Make("DefeatImage", defaultLose).AddComponent<Image>().gameObject;

        main.GameHintPanel = Make("GameHintPanel", t);
        // Five hint texts, HindMessageList[0] to [4], named Hint1 to Hint5.
        for (int i = 1; i <= 5; i++)
            main.HindMessageList.Add(Make("Hint" + i, main.GameHintPanel.transform).AddComponent<Text>());
        MakeButton("HintClose", main.GameHintPanel.transform, main.ContinueGame);

        main.GameOperationPanel = Make("GameOperationPanel", t);
        var menu = main.GameOperationPanel.transform;
        scene.ContinueButton = MakeButton("Continue", menu, main.ContinueGame);
        MakeButton("MenuAgain", menu, main.AgainGame);
        MakeButton("MenuBack", menu, main.BackToStartPanel);
        Make("Title", menu);
        Make("Background", menu);
        scene.SoundButton = MakeButton("Sound", menu, main.IsSoundPlay);

        main.GiveGoodsPanel = Make("GiveGoodsPanel", t);
        main.GiveGoodsPhoto = Make("GiveGoodsPhoto", main.GiveGoodsPanel.transform).AddComponent<Image>().gameObject;
        scene.GiftOkButton = MakeButton("OK", main.GiveGoodsPanel.transform, main.GiveGoodsPanelOK);

        main.PhotoShowPanel = Make("PhotoShowPanel", t);
        var photos = main.PhotoShowPanel.AddComponent<PhotoShowWhat>();
        for (int i = 0; i < 19; i++)
            photos.PhotoList.Add(MakeButton(i.ToString(), main.PhotoShowPanel.transform).transform);
        // The big photo view starts hidden, unlike the 19 photo buttons named 0 to 18.
        photos.BigPhotoPanel = Make("BigPhotoPanel", main.PhotoShowPanel.transform, false);
        photos.BigPhoto = Make("BigPhoto", photos.BigPhotoPanel.transform).AddComponent<Image>();
        MakeButton("PhotoBack", main.PhotoShowPanel.transform, main.BackToStartPanel);

        // Both video panels and the network panel start inactive. Each video button runs its own
        // action first and then closes the panel.
        main.VideoShowPanel = Make("VideoShowPanel", t, false);
        // The cast gives the lambda the UnityAction type, so the one delegate can go into both
        // buttons' params lists.
        var closeVideo = (UnityAction)(() => main.VideoShowPanel.SetActive(false));
        scene.VideoWatchButton = MakeButton("Watch", main.VideoShowPanel.transform, main.SDKVideoShow, closeVideo);
        scene.VideoBackButton = MakeButton("VideoBack", main.VideoShowPanel.transform, main.GameVideoButtonBack, closeVideo);
        main.VideoShowPanel_1 = Make("VideoShowPanel_1", t, false);
        main.NetworkPanel = Make("NetworkPanel", t, false);

        for (int i = 0; i < 8; i++)
            main.AudiosList.Add(Make("Audio" + i, t).AddComponent<AudioSource>());
        Make("SDKAdaptController", t).AddComponent<SDKAdaptController>();
        // This component's OnEnable sets EventSystem.current, which Click and Drag read and in
        // which Button records its selection.
        Make("EventSystem", t).AddComponent<EventSystem>();
        var camera = Make("Main Camera", t);
        // Camera.main looks the camera up by this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // 物品预制体
        scene.LevelHolder = Make("Prefabs", t, false).transform;
        scene.InventoryItem = Make("InventoryItem", scene.LevelHolder);
        scene.InventoryItem.AddComponent<Image>();
        scene.InventoryItem.AddComponent<InventoryItem>();
        // Sizes are in world units, which equal screen pixels here because ScreenToWorldPoint
        // returns its input.
        scene.InventoryItem.AddComponent<BoxCollider>().size = new Vector3(80, 80, 1);

        // Levels must exist before Level1 is called, since Elevator writes each level into
        // Levels.LevelList.
        scene.Levels = Make("LevelController", t).AddComponent<LevelController>();
        scene.Level1();

        canvas.SetActive(true);
        return scene;
    }

    // 关卡预制体：电梯正反面、箭头、按钮、楼层显示、场景对象与背包
    public LevelItemOperation Elevator(int index, int objects)
    {
        var level = Make("Level" + index, LevelHolder).AddComponent<LevelItemOperation>();
        var t = level.transform;
        level.IndexNum = index;
        level.ElevatorFrontSprite = Make("Front", t);
        level.ElevatorReverseSprite = Make("Reverse", t, false);
        // Both arrows call SceneCut; the left one starts hidden.
        level.ArrowsLeft = MakeButton("ArrowLeft", t, level.SceneCut).GetComponent<Image>();
        level.ArrowsLeft.gameObject.SetActive(false);
        level.ArrowsRight = MakeButton("ArrowRight", t, level.SceneCut).GetComponent<Image>();
        level.VideoButton = MakeButton("VideoButton", t);
        level.GameOperation = MakeButton("GameOperation", t);
        level.ElevatorShowText = Make("FloorText", t);
        // The floor text is the index followed by F, so 1F for level 1.
        level.ElevatorShowText.AddComponent<Text>().text = index + "F";
        for (int i = 0; i < objects; i++)
            level.AllObjectList.Add(Make("Object" + i, t, i < 2));
        level.AllObjectList[0].AddComponent<Animator>();
        level.AllObjectList[1].AddComponent<Animator>();
        // 背包，随关卡一同销毁
        var inventory = Place(Make("Inventory", t).AddComponent<InventotyOperation>(), 0, -400);
        inventory.tag = "InventoryObject";
        inventory.InventoryItemObject = InventoryItem;
        while (Levels.LevelList.Count < index) Levels.LevelList.Add(null);
        Levels.LevelList[index - 1] = level;
        return level;
    }

    // 第一关：香蕉、保洁阿姨的垃圾袋、垃圾桶
    LevelItemOperation Level1()
    {
        var level = Elevator(1, 17);
        var t = level.transform;
        level.DoorLeftObject = level.AllObjectList[0];
        level.DoorRightObject = level.AllObjectList[1];
        level.gameFirstObject = new List<GameObject>();
        // Five tutorial objects, all starting inactive; the example reports the index of the first
        // active one.
        for (int i = 0; i < 5; i++)
            level.gameFirstObject.Add(Make("Tutorial" + i, t, false));

        var floor = Make("Floor", t);
        floor.AddComponent<FloorOperation>();
        Make("Lamp", floor.transform);
        var floors = Make("Floors", floor.transform).transform;
        // Twenty-five floor markers, Floor1 to Floor25 under Floor/Floors, all starting inactive.
        for (int i = 1; i <= 25; i++)
            Make("Floor" + i, floors, false);

        var cleaner = Make("Cleaner", t);
        // The cleaner goes on the front list, and the passenger, inactive, on the reverse list.
        level.FrontPeopleList.Add(cleaner);
        level.ReversePeopleList.Add(Make("Passenger", t, false));
        // Banana (index 0) and the cleaner's Bag (index 1) are click objects, so EventController's
        // Awake adds Operation_Click to them.
        Item(MakeButton("Banana", t).gameObject, 0, EventType.EventClick);
        Item(MakeButton("Bag", cleaner.transform).gameObject, 1, EventType.EventClick);
        // The bin has index 200 and EventType.None, so it gets no operation component. It is a
        // drop target at world (300, 0) with a 100 by 100 box collider, and the example drags onto
        // it.
        Place(Item(Make("Bin", t), 200, EventType.None).gameObject.AddComponent<BoxCollider>(), 300, 0).size = new Vector3(100, 100, 1);
        return level;
    }

    /// <summary>
    /// AddComponent wakes the EventController at once only on an object active in the hierarchy.
    /// Level1's items lie under the inactive Prefabs holder, so Awake runs later and sees the index
    /// and eventType set here; on an active object, Awake would run before they are set.
    /// </summary>
    public static EventController Item(GameObject go, int index, EventType eventType)
    {
        var item = go.AddComponent<EventController>();
        item.index = index;
        item.eventType = eventType;
        return item;
    }

    // 玩家的点击与拖拽
    public static void Click(Button button)
    {
        button.OnPointerClick(new PointerEventData(EventSystem.current));
        Engine.Frame();
    }

    /// <summary>
    /// Throws NullReferenceException when go has no Button, since Click then calls OnPointerClick
    /// on null.
    /// </summary>
    public static void Click(GameObject go) => Click(go.GetComponent<Button>());

    /// <summary>
    /// Puts the mouse on the dragged object before OnBeginDrag and on the target before OnDrag,
    /// where it stays for OnEndDrag, with a frame after each call. Each handler is looked up by
    /// interface, so an object lacking one throws NullReferenceException.
    /// </summary>
    public static void Drag(GameObject dragged, Vector3 to)
    {
        var data = new PointerEventData(EventSystem.current);
        Input.mousePosition = dragged.transform.position;
        dragged.GetComponent<IBeginDragHandler>().OnBeginDrag(data);
        Engine.Frame();
        Input.mousePosition = to;
        dragged.GetComponent<IDragHandler>().OnDrag(data);
        Engine.Frame();
        dragged.GetComponent<IEndDragHandler>().OnEndDrag(data);
        Engine.Frame();
    }
}
