using System;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Unity发给原生应用的消息: each message goes as one JSON object string.
/// </summary>
public class PPPUNITY2CPP : SingletonBase<PPPUNITY2CPP>
{
    public void sendMessage(Dictionary<string, string> message, Action<string> callback)
    {
        string strAnswer = NativeApp.Receive(JsonSerializer.Serialize(message));
        if (callback != null)
        {
            callback(strAnswer);
        }
    }
}
