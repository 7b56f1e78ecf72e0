using UnityEngine;

/// <summary>
/// 主按钮的弹出菜单
/// </summary>
public class MainBtnItem : MonoBehaviour
{
    public bool isOpen;

    // Shows the menu when closed, hides it when open; the caller flips isOpen afterwards.
    public void OpenorCloseItem()
    {
        gameObject.SetActive(!isOpen);
    }

    public void OnClickbtnClose()
    {
        gameObject.SetActive(false);
        isOpen = false;
    }
}
