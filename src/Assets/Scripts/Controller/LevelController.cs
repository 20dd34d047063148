/*
 * Holds the levels in order and, once Awake runs, exposes itself through the static
 * LevelControllerInstance.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelController : MonoBehaviour
{
    //单例
    public static LevelController LevelControllerInstance;
    //所有关卡（按顺序）
    public List<LevelItemOperation> LevelList = new List<LevelItemOperation>();

    void Awake()
    {
        LevelControllerInstance = this;
    }
}
