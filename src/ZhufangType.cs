/// <summary>
/// 住房类型: 房车, 大帐篷, 木屋, 蘑菇屋; UIRootNeiJing casts 0 to 3 to it.
/// </summary>
public enum ZhufangType
{
    fangche,
    dazhangpeng,
    muwu,
    moguwu,
    NULL_TYPE
}
