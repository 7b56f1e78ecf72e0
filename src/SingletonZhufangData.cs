/// <summary>
/// 选中的住房, kept across scenes.
/// </summary>
public class SingletonZhufangData : SingletonBase<SingletonZhufangData>
{
    public ZhufangType Type;
    public int iBianhao;
}
