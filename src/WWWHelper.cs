/*
 * A singleton that runs queued WWWBase tasks one at a time on a single coroutine. Each task's
 * coroutine is yielded, so the next task starts only after the previous one ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 数据下载器
/// </summary>
public class WWWHelper : MonoBehaviour
{

    private Queue<WWWBase> allTask;
    bool isDownLoadFinish = true;
    public static WWWHelper Instance;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // AddTask must not run before Start, because the queue is only created here.
        allTask = new Queue<WWWBase>();
    }

    /// <summary>
    /// 添加下载任务
    /// </summary>
    /// <param name="wwwBase"></param>
    public void AddTask(WWWBase wwwBase)
    {
        
        allTask.Enqueue(wwwBase);
        // Tasks added while the loop is running are picked up by its while check, so no second
        // coroutine starts.
        if (allTask.Count == 1 && isDownLoadFinish)
        {
            isDownLoadFinish = false;
            StartCoroutine(DownLoad());
        }
    }

    /// <summary>
    /// 下载
    /// </summary>
    /// <returns></returns>
    public IEnumerator DownLoad()
    {
        while (allTask.Count>0)
        {
            WWWBase wwwBase = allTask.Dequeue();
            yield return wwwBase.DownLoad();
        }
        isDownLoadFinish = true;
    }
    void Update()
    {

    }
}
