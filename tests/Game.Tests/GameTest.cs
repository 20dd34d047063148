/*
 * Shared base for the scenario tests. The constructor wipes all engine state, Launch builds the
 * scene and runs one frame so that Awake and Start have run, and Open reaches a level from either
 * the start panel or a running level. The other helpers read game state back for the assertions:
 * which panels are visible, which result screen is shown, an inventory item by its index, an
 * image's sprite name and an animator's current state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew from the example's scene and plays it with clicks, drags and frames.
public abstract class GameTest
{
    protected Scene scene;
    protected static MainController Main => MainController.MainInstance;
    protected static LevelItemOperation Level => LevelItemOperation.Instance;

    /// <summary>
    /// xUnit makes a new instance for every test, so this resets the static engine before each one;
    /// because that state is static, the assembly attribute above turns off parallel test runs.
    /// </summary>
    protected GameTest() => Engine.Reset();

    protected void Launch()
    {
        scene = Scene.Build();
        Engine.Frame();
    }

    /// <summary>
    /// A hidden start panel means a level is running, so this first leaves it through the menu's
    /// third child. The level number is 1-based: level 2 clicks child 1 of the level list.
    /// </summary>
    protected void Open(int level)
    {
        if (!Main.ProjectInitPanel.activeSelf)
        {
            Scene.Click(Level.GameOperation);
            Scene.Click(Main.GameOperationPanel.transform.GetChild(2).gameObject);
        }
        Scene.Click(scene.StartButton);
        Scene.Click(Main.SelectLevelParent.transform.GetChild(level - 1).gameObject);
    }

    protected void Receive(string clicked)
    {
        Scene.Click(GameObject.Find(clicked));
        Scene.Click(scene.GiftOkButton);
    }

    /// <summary>
    /// Null when no inventory item carries that index, which tests use to show that an item was
    /// used up.
    /// </summary>
    protected static GameObject Item(int index) => InventotyOperation.InventotyInstance
        .GetComponentsInChildren<InventoryItem>().FirstOrDefault(i => i.InventoryItemIndex == index)?.gameObject;

    protected static string Sprite(Component c) => c.GetComponent<Image>().sprite?.name;

    protected static bool Playing(GameObject go, string state) =>
        go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    protected static string[] Shown() => new[] { Main.ProjectInitPanel, Main.SelectLevelPanel, Main.GameResultPanel,
        Main.GameOperationPanel, Main.GameHintPanel, Main.GiveGoodsPanel, Main.PhotoShowPanel }
        .Where(p => p.activeSelf).Select(p => p.name).ToArray();

    /// <summary>
    /// Single throws unless exactly one of the first four result children is active, so this also
    /// checks that only one result screen shows.
    /// </summary>
    protected static int ResultChild() =>
        Enumerable.Range(0, 4).Single(i => Main.GameResultPanel.transform.GetChild(i).gameObject.activeSelf);

    // 人物或物体：可拖放的目标
    protected static GameObject Target(Transform parent, string name, int index, float x)
    {
        var go = Scene.Make(name, parent);
        go.AddComponent<Animator>();
        Scene.Place(go.AddComponent<BoxCollider>(), x, 0).size = new Vector3(100, 100, 1);
        Scene.Item(go, index, EventType.None);
        return go;
    }
}
