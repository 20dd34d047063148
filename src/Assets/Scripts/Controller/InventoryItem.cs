/*
 * Shows an inventory slot's picture and makes the slot draggable. On Start, an index other than -1
 * loads the sprite named after the index from Resources. If the index is -1 or no such sprite
 * exists, the preassigned sprite is kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    /// <summary>
    /// 物品图片
    /// </summary>
    [HideInInspector]
    public Sprite InventoryItemSprite;

    /// <summary>
    /// 物品索引
    /// </summary>
    [HideInInspector]
    public int InventoryItemIndex = -1;

    void Start()
    {
        //获取物品图片
        if (InventoryItemIndex != -1&& Resources.Load(InventoryItemIndex.ToString(), typeof(Sprite)) as Sprite!=null)
        {
            InventoryItemSprite =Resources.Load(InventoryItemIndex.ToString(), typeof(Sprite)) as Sprite;
        }
        // With index -1 and nothing preassigned, the Image receives a null sprite.
        GetComponent<Image>().sprite = InventoryItemSprite;
        //添加拖拽组件
        gameObject.AddComponent<Operation_Drag>();
    }
}
