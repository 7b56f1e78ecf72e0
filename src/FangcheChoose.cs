using UnityEngine;

/// <summary>
/// 住房单元: a tap keeps its type and number and opens the interior view.
/// </summary>
public class FangcheChoose : MonoBehaviour
{
    public ZhufangType type;
    public int state;
    public int bianhao;

    void OnMouseUpAsButton()
    {
        SingletonBase<SingletonZhufangData>.Instance.Type = type;
        SingletonBase<SingletonZhufangData>.Instance.iBianhao = bianhao;
        SceneLoading.OpenScene("SceneNeiJing");
    }
}
