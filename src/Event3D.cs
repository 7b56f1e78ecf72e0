using System;
using UnityEngine;

/// <summary>
/// 3D物体点击事件: a tap on the object runs its action.
/// </summary>
public class Event3D : MonoBehaviour
{
    Action action;

    public static void addEvent(GameObject obj, Action action)
    {
        obj.AddComponent<Event3D>().action = action;
    }

    void OnMouseUpAsButton()
    {
        action();
    }
}
