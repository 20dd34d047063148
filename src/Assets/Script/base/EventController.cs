/*
 * Tags a level object with an index and an event type. When Awake runs, it adds Operation_Click
 * for click objects, Operation_Drag for drag objects, and nothing for any other type.
 */
using UnityEngine;

/// <summary>
/// 关卡内对象的事件类型与索引
/// </summary>
public class EventController : MonoBehaviour
{
    //对象索引
    public int index;
    //事件类型
    public EventType eventType;

    void Awake()
    {
        //点击对象添加点击组件，拖拽对象添加拖拽组件
        if (eventType == EventType.EventClick)
        {
            gameObject.AddComponent<Operation_Click>();
        }
        else if (eventType == EventType.EventDrag)
        {
            gameObject.AddComponent<Operation_Drag>();
        }
    }
}
