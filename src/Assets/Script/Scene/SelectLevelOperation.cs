/*
 * Unlocks each active child SelectLevelItem whose LevelNumber is at or below CurrentLevelNumber.
 * Higher levels keep their locked sprite and get no click handler.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 关卡选择界面的关卡
/// </summary>
public class SelectLevelOperation : MonoBehaviour {
 
    // Use this for initialization
    void Start () {
        SelectLevelItem[] levelItems = GetComponentsInChildren<SelectLevelItem>();
        foreach (SelectLevelItem item in levelItems)
        {
            if (item.LevelNumber <= MainController.MainInstance.CurrentLevelNumber)
            {
                item.SetLock();
            }          
        }
    }
}
