/*
 * Names three input event kinds. None is the enum's default zero value.
 */
using UnityEngine;

public enum EventType
{
    None,
    EventDrag,
    EventClick
}
