/*
 * The base download task. The DownLoad coroutine calls BeginDownLoad, waits for a WWW request on
 * URL, and then calls DownLoadFinish on success or DownLoadError otherwise. Subclasses override
 * these three hooks.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 文件下载基类
/// </summary>
public class WWWBase
{

    private string url;

    public string URL
    {
        get { return url; }
        set { url = value; }
    }
    /// <summary>
    /// 下载之前
    /// </summary>
    public virtual void BeginDownLoad()
    {
    }

    /// <summary>
    /// 下载完成方法
    /// </summary>
    /// <param name="www">下载的数据</param>
    public virtual void DownLoadFinish(WWW www)
    {
    }

    /// <summary>
    /// 下载出错方法
    /// </summary>
    /// <param name="wwwBase"> 基类</param>
    public virtual void DownLoadError(WWWBase wwwBase)
    {
    }

    public IEnumerator DownLoad()
    {

        BeginDownLoad();
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            DownLoadFinish(www);
        }
        else
        {
            DownLoadError(this);
        }
        www.Dispose();
    }

}
