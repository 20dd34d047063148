/*
 * A level-select tile. Awake shows its locked sprite, and SetLock swaps in the unlocked sprite and
 * makes clicks open that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelItem : MonoBehaviour {
    public int LevelNumber;

    private void Awake()
    {
        GetComponent<Image>().sprite = Resources.Load("default" + LevelNumber, typeof(Sprite)) as Sprite;
    }

    //解锁
    public void SetLock()
    {
        GetComponent<Image>().sprite= Resources.Load("ok"+LevelNumber,typeof(Sprite)) as Sprite ;
        // Calling SetLock twice adds the listener twice.
        GetComponent<Button>().onClick.AddListener(LevelItemOperention);
    }

    public void LevelItemOperention()
    {
        MainController.MainInstance.ShowLevelPanel(LevelNumber);
    }
}
