// The example: builds the scene, starts the game and plays level 1 through on a first run,
// printing after each step what the player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var scene = Scene.Build();
var main = MainController.MainInstance;
Engine.Frame();
Show("launch");

Scene.Click(scene.StartButton);
Show("start game");

// The level buttons are the only children of SelectLevelParent, made in order from Level1 to
// Level25, so child 0 is level 1.
Scene.Click(main.SelectLevelParent.transform.GetChild(0).gameObject);
Engine.Frame();
Show("open level 1");

// Find returns only objects active in the hierarchy, and nothing under Scene's inactive Prefabs
// holder is, so this never returns the prefab's banana.
Scene.Click(GameObject.Find("Banana"));
Show("click the banana");
Scene.Click(scene.GiftOkButton);
Show("accept the gift");
Scene.Click(GameObject.Find("Bag"));
Show("click the cleaner's bag");
Scene.Click(scene.GiftOkButton);
Show("accept the gift");
Scene.Drag(Inventory(0), Inventory(1).transform.position);
Show("drag the banana onto the bag");
Scene.Click(scene.GiftOkButton);
Show("accept the gift");
Scene.Drag(Inventory(2), GameObject.Find("Bin").transform.position);
Show("drag the bagged banana onto the bin");
// The Animator here only stores a state name and raises no events, so the event that the closing
// animation would send is called by hand.
main.GameResultIdea(true);   // 关卡结束动画的事件
Show("the level's closing animation");

// Finds the active inventory slot whose InventoryItemIndex equals index; First throws when none
// matches.
GameObject Inventory(int index) => InventotyOperation.InventotyInstance.GetComponentsInChildren<InventoryItem>()
    .First(i => i.InventoryItemIndex == index).gameObject;

void Show(string step)
{
    Console.WriteLine($"== {step}");
    var panels = new[] { main.ProjectInitPanel, main.SelectLevelPanel, main.GameResultPanel, main.GameOperationPanel,
        main.GameHintPanel, main.GiveGoodsPanel, main.PhotoShowPanel, main.VideoShowPanel };
    Console.WriteLine("panels shown: " + string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name)));
    if (main.SelectLevelPanel.activeSelf)
        Console.WriteLine("levels: " + string.Join(" ", main.SelectLevelParent.GetComponentsInChildren<Image>().Select(i => i.sprite?.name)));
    if (main.GiveGoodsPanel.activeSelf)
        Console.WriteLine("gift: " + main.GiveGoodsPhoto.GetComponent<Image>().sprite.name);
    // Scene.Build gives AllLevelPanel no children, so before a level is opened there are no doors,
    // inventory or tutorial to report.
    if (main.AllLevelPanel.transform.childCount == 0) return;
    var l = LevelItemOperation.Instance;
    Console.WriteLine("doors: " + string.Join(", ", l.AllObjectList.Take(2).Select(d => Animation(d.GetComponent<Animator>()))));
    Console.WriteLine("inventory: " + string.Join(" ", InventotyOperation.InventotyInstance.GetComponentsInChildren<Image>().Select(i => i.sprite?.name)));
    // FindIndex gives -1 while no tutorial object is active; an unset GameFirst reads as 0.
    Console.WriteLine("tutorial step: " + l.gameFirstObject.FindIndex(o => o.activeSelf) + ", GameFirst=" + PlayerPrefs.GetInt("GameFirst"));
    if (main.GameResultPanel.activeSelf)
        Console.WriteLine("result: child " + Enumerable.Range(0, 4).First(i => main.GameResultPanel.transform.GetChild(i).gameObject.activeSelf));
}

// An Animator that was never played has no state name, so no name matches and the door reads
// closed.
static string Animation(Animator animator) =>
    new[] { "doorleft_open", "doorright_open", "doorleftopen_Idle", "doorrightopen_Idle" }
        .FirstOrDefault(s => animator.GetCurrentAnimatorStateInfo(0).IsName(s)) ?? "closed";
