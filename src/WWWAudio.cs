/*
 * A download task for a local audio file: it prefixes the path with a platform-specific file
 * scheme and logs when the download starts.
 */
using UnityEngine;
/// <summary>
/// 下载音频信息
/// </summary>
public class WWWAudio : WWWBase
{
    public WWWAudio(string url)
    {
        Inital(url);
    }

    public void Inital(string url)
    {
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            this.URL = "file:///" + url;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            this.URL = "jar:file://" + url;
        }
        else
        {
            this.URL = "file://" + url;
        }
    }

    public override void BeginDownLoad()
    {
        Debug.Log("开始下载音频文件了.................................................");
    }

    public override void DownLoadError(WWWBase wwwBase)
    {
    }

    public override void DownLoadFinish(WWW www)
    {
    }
}
