using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI根节点基类: every button under the root, hidden ones too, reports its click to OnClick.
/// </summary>
public class UIRootBase : MonoBehaviour
{
    protected void Awake()
    {
        foreach (Button btn in gameObject.GetComponentsInChildren<Button>(true))
        {
            btn.onClick.AddListener(() => OnClick(btn));
        }
    }

    public virtual void OnClick(Button btn)
    {
    }

    /// <summary>
    /// 按类名添加脚本
    /// </summary>
    public void addScript(GameObject obj, string name)
    {
        obj.AddComponent(Type.GetType(name));
    }
}
