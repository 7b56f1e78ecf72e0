/*
 * Answers two platform questions from Application: whether the code runs as a WebGL player, and
 * whether it runs in the editor.
 */
using UnityEngine;

/// <summary>
/// 平台判断
/// </summary>
public class ZENDENIA
{
    public static bool isWebGL()
    {
        return Application.platform == RuntimePlatform.WebGLPlayer;
    }

    public static bool isEditor()
    {
        return Application.isEditor;
    }
}
