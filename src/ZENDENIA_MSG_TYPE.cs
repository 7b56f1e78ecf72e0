/// <summary>
/// 发给原生应用的消息类型
/// </summary>
public enum ZENDENIA_MSG_TYPE
{
    BACK
}
