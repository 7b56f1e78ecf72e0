using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景加载: a scene in the bundle list loads from its bundle file, downloaded first when missing;
/// the scene before the last OpenScene is kept for backScene.
/// </summary>
public static class SceneLoading
{
    static string[] arrStrSceneName = new string[] { };
    static string strUrl;
    static string strLastScene;

    public static void setAssetBundleSceneNames(string[] names, string url)
    {
        arrStrSceneName = names;
        strUrl = url;
    }

    public static string getLocalPath(string name)
    {
        return Application.persistentDataPath + "/" + name;
    }

    public static void OpenScene(string name)
    {
        strLastScene = SceneManager.GetActiveScene().name;
        if (Array.IndexOf(arrStrSceneName, name) >= 0)
        {
            string strPath = getLocalPath(name);
            if (!File.Exists(strPath))
            {
                UnityWebRequest req = new UnityWebRequest(strUrl + "/AssetBundles/" + name);
                req.downloadHandler = new DownloadHandlerFile(strPath);
                req.SendWebRequest();
            }
            AssetBundle.LoadFromFile(strPath);
        }
        SceneManager.LoadScene(name);
    }

    public static void backScene()
    {
        if (!string.IsNullOrEmpty(strLastScene))
        {
            OpenScene(strLastScene);
        }
    }
}
