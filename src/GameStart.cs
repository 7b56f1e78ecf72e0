/*
 * Checks the server's asset version at startup and then opens the first scene. Start gives
 * SceneLoading the scene list and base URL, then runs checkVersion as a coroutine. checkVersion
 * downloads version.txt into a temp file and compares its integer with the local copy. When the
 * server's number is higher, it saves the new text and deletes each listed scene's local file. Its
 * finally block opens a scene whether the request fails, throws or succeeds, so startup always
 * moves past the check.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Networking;

/// <summary>
/// 创建PC应用时请在这里添加关联路径
/// When creating PC applications, please add addition path or bundle name here.
/// direction:下载AssetBundles目录下的version.txt文件,如果本地没有或者
///     version.txt文件版本大于本地则下载文件到指定目录并将之前的文件删除（bundle文件）
/// </summary>
public class GameStart : MonoBehaviour
{

    //读取文件的路径
    public string strUrl = ZENDENIA.isWebGL() && !ZENDENIA.isEditor() ? "http://content.example:8092" : "http://192.168.0.160:8090";
    //顺着先后顺序读取进场景，可以制定若干个场景作为游戏的出发场景。
    string[] arrStrSceneName = new string[] { };

    // Start is called before the first frame update
    void Start()
    {
        //文件加载设置
        SceneLoading.setAssetBundleSceneNames(arrStrSceneName, strUrl);

        StartCoroutine(checkVersion(strUrl));

    }
    /// <summary>
    /// 下载AssetBundles目录下的version.txt文件,如果本地没有或者
    ///     version.txt文件版本大于本地则下载文件到指定目录并将之前的文件删除（bundle文件）
    /// </summary>
    /// <param name="strUrl"></param>
    /// <returns></returns>
    IEnumerator checkVersion(string strUrl)
    {
        //读取路径
        UnityWebRequest req = new UnityWebRequest(strUrl + "/AssetBundles" + "/version.txt");
        //远端读取到本地临时路径
        string strLocalPathTemp = Application.persistentDataPath + "/versionTemp.txt";
        //本地正常版本读取路径
        string strLocalPath = Application.persistentDataPath + "/version.txt";
        // The body goes to versionTemp.txt rather than version.txt, so the saved version changes
        // only after the comparison finds the server's number higher.
        req.downloadHandler = new DownloadHandlerFile(strLocalPathTemp);
        yield return req.SendWebRequest();
        bool isDeleteBundleFiles = false;
        try
        {
            // On a request error the comparison is skipped and isDeleteBundleFiles stays false,
            // but finally still opens the scene.
            if (req.isDone && string.IsNullOrEmpty(req.error))
            {
                int iOld = 0;
                int iNew = 0;
                string strNew = "";
                //有之前的版本才读取
                if (File.Exists(strLocalPath))
                {
                    // TryParse leaves iOld at 0 when the local file is missing or not an integer,
                    // so any positive server version counts as newer.
                    int.TryParse(File.ReadAllText(strLocalPath), out iOld);
                }

                //有服务器上拉取下来的文件临时文件
                if (File.Exists(strLocalPathTemp))
                {
                    strNew = File.ReadAllText(strLocalPathTemp);
                    int.TryParse(strNew, out iNew);
                }

                //服务器版本大于本地版本删掉旧文件
                if (iNew > iOld)
                {
                    // Example: local "3" and server "5" give 5 > 3, so "5" is written back and the
                    // files are deleted. Equal or unparsable server text changes nothing.
                    isDeleteBundleFiles = true;
                    File.WriteAllText(strLocalPath, strNew);
                }
            }

            if (isDeleteBundleFiles)
            {
                //只要更新了版本则删除已经下载过的旧文件
                foreach (string item in arrStrSceneName)
                {
                    string strPath = SceneLoading.getLocalPath(item);
                    if (File.Exists(strPath))
                    {
                        File.Delete(strPath);
                    }
                }
            }
        }
        catch (Exception)
        {

        }
        finally
        {
            // Releases the request and its file handler.
            req.Dispose();
            // As initialised, arrStrSceneName is empty, so the delete loop does nothing and this
            // branch opens SceneDaDiTu.
            if (arrStrSceneName.Length == 0)
            {
                SceneLoading.OpenScene("SceneDaDiTu");
            }
            else
            {
                //进入场景
                SceneLoading.OpenScene(arrStrSceneName[0]);
            }
        }
    }
}
