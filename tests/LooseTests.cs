/*
 * Xunit tests for smaller pieces: a dialog's buttons, the snow view's material swap, the WWWHelper
 * download queue and WWWAudio's URL, RaycastEvent, the WebSocketSharp close and error event data,
 * and Tool.IsInteger. Several tests build their objects by hand with Scenes.Go and AddComponent,
 * fill the fields a component needs, and then drive it with Play's commands.
 */
using System.Collections.Generic;
using System.IO;
using BELSALIA;
using HighlightingSystem.Demo;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;
using Xunit;

public class LooseTests
{
    [Fact]
    public void DialogBackHidesItAndYudingDoesNot()
    {
        Play.Start();
        GameObject g = Scenes.Go("OneImageDialog");
        Scenes.Go("btnDialogBack", g.transform).AddComponent<Button>();
        Scenes.Go("btnDialogYuding", g.transform).AddComponent<Button>();
        OneImageDialog dialog = g.AddComponent<OneImageDialog>();
        dialog.btnBack = Play.Get<Button>("btnDialogBack");
        dialog.btnYuding = Play.Get<Button>("btnDialogYuding");
        Play.Do("click btnDialogYuding");
        Assert.True(g.activeSelf);
        Play.Do("click btnDialogBack");
        Assert.False(g.activeSelf);
    }

    [Fact]
    public void SnowViewSwapsMaterialsAndBack()
    {
        Play.Start();
        // IsShowSnow is static, so it must already read false here, before this test toggles it.
        Assert.False(SnowView.IsShowSnow);
        Material own = new Material(), snow = new Material();
        MeshRenderer mesh = Scenes.Go("ground").AddComponent<MeshRenderer>();
        mesh.material = own;
        // g is made inactive and switched on only after Mesh, Mat and Mod are set; AddComponent
        // and SetActive both pass the object to Engine.AwakeTree, and only the second call sees
        // those fields filled.
        GameObject mod = Scenes.Go("snowMod", null, false);
        GameObject g = Scenes.Go("SnowView", null, false);
        SnowView view = g.AddComponent<SnowView>();
        view.Mesh = new[] { mesh };
        view.Mat = new[] { snow };
        view.Mod = new[] { mod };
        g.SetActive(true);

        // ChangeView is static and toggles: the first call swaps in the snow material and shows
        // mod, and the second restores the renderer's own material and hides mod.
        SnowView.ChangeView();
        Assert.Same(snow, mesh.material);
        Assert.True(mod.activeSelf && SnowView.IsShowSnow);
        SnowView.ChangeView();
        Assert.Same(own, mesh.material);
        Assert.False(mod.activeSelf || SnowView.IsShowSnow);
    }

    class Task : WWWBase
    {
        public List<string> log;

        public override void DownLoadFinish(WWW www)
        {
            log.Add(www.text);
        }

        public override void DownLoadError(WWWBase wwwBase)
        {
            log.Add("error " + Path.GetFileName(wwwBase.URL));
        }
    }

    [Fact]
    public void DownloadTasksRunOneAtATimeInOrder()
    {
        Play.Start();
        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(dir + "/a", "A");
        File.WriteAllText(dir + "/c", "C");
        WWWHelper helper = Scenes.Go("WWWHelper").AddComponent<WWWHelper>();
        Play.Do("wait 0");
        List<string> log = new List<string>();
        foreach (string name in new[] { "a", "missing", "c" })
        {
            helper.AddTask(new Task { URL = "file://" + dir + "/" + name, log = log });
        }
        // After one frame only a has finished, so the queue runs one task at a time; by 0.2
        // seconds the missing file's error and then c follow, in the order they were added.
        Play.Do("wait 0");
        Assert.Equal(new[] { "A" }, log);
        Play.Do("wait 0.2");
        Assert.Equal(new[] { "A", "error missing", "C" }, log);

        WWWAudio audio = new WWWAudio("/sounds/a.wav");
        Assert.Equal("file:///sounds/a.wav", audio.URL);
        Assert.Contains("开始下载音频文件了", Play.Printed(audio.BeginDownLoad));
    }

    [Fact]
    public void RaycastEventHandsTheHitToItsListeners()
    {
        RaycastEvent e = new RaycastEvent();
        Vector3 got = Vector3.zero;
        e.AddListener(hit => got = hit.point);
        e.Invoke(new RaycastHit { point = new Vector3(1, 2, 3) });
        Assert.Equal(new Vector3(1, 2, 3), got);
    }

    [Fact]
    public void CloseAndErrorEventDataReadThePayload()
    {
        CloseEventArgs close = new CloseEventArgs(CloseStatusCode.GoingAway, "再见");
        Assert.Equal(1001, close.Code);
        Assert.Equal("再见", close.Reason);
        Assert.False(close.WasClean);
        Assert.Equal(1005, new CloseEventArgs().Code);
        Assert.Equal("", new CloseEventArgs((ushort)1000).Reason);
        // The first two bytes read as a big-endian code, 0x03 × 256 + 0xF0 = 1008, and the rest as
        // UTF-8 reason text.
        PayloadData read = new PayloadData(new byte[] { 0x03, 0xF0, (byte)'h', (byte)'i' });
        Assert.Equal(1008, read.Code);
        Assert.Equal("hi", read.Reason);

        System.Exception cause = new System.Exception("x");
        WebSocketSharp.ErrorEventArgs error = new WebSocketSharp.ErrorEventArgs("failed", cause);
        Assert.Equal("failed", error.Message);
        Assert.Same(cause, error.Exception);
    }

    [Fact]
    public void IsIntegerTakesWholeNumbersOnly()
    {
        Assert.True(Tool.IsInteger("7"));
        Assert.False(Tool.IsInteger("btnDelete"));
        Assert.False(Tool.IsInteger(null));
        // False even though every character is a digit: the value is past int.MaxValue,
        // 2,147,483,647.
        Assert.False(Tool.IsInteger("99999999999"));
    }
}
