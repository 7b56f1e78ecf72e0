using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 房号键盘: a key named with a digit types it into txtFanghao; btnDelete takes the last one off.
/// </summary>
public class FanghaoInput : MonoBehaviour
{
    Text txtFanghao;

    void Awake()
    {
        txtFanghao = transform.Find("txtFanghao").GetComponent<Text>();
        foreach (Button btn in gameObject.GetComponentsInChildren<Button>(true))
        {
            string strKey = btn.name;
            if (Tool.IsInteger(strKey))
            {
                btn.onClick.AddListener(() => txtFanghao.text += strKey);
            }
            else if (strKey == "btnDelete")
            {
                btn.onClick.AddListener(OnClickbtnDelete);
            }
        }
    }

    void OnClickbtnDelete()
    {
        if (txtFanghao.text.Length > 0)
        {
            txtFanghao.text = txtFanghao.text.Substring(0, txtFanghao.text.Length - 1);
        }
    }
}
