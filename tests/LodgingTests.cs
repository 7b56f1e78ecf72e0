/*
 * Xunit tests that start the app with Play.Start and drive the lodging views with text commands
 * such as tap, click, wait and open. They check where the camera ends up, which objects are on,
 * how many units each kind shows, and the labels. Positions and angles are compared through their
 * ToString text, so they must match to the two decimals Vector3.ToString prints.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LodgingTests
{
    /// <summary>
    /// Camera.main is the first active Camera that FindObjectsOfType returns, so this follows
    /// whichever camera is on at the moment of the call.
    /// </summary>
    static Transform Camera()
    {
        return UnityEngine.Camera.main.transform;
    }

    [Fact]
    public void OpeningTheLodgingAreaEasesToTheAreasView()
    {
        Play.Start();
        Play.Do("tap lyg_dixing/lyg_dimian/lyg_tuozhanjidi", "wait 1");
        Transform view = Play.Find("CameraAreaPos").transform.GetChild(2);
        // One second in, the camera must still be short of the third child of CameraAreaPos; after
        // 2.1 seconds in all it must sit exactly on that view, in both position and angles.
        Assert.NotEqual(view.position.ToString(), Camera().position.ToString());
        Play.Do("wait 1.1");
        Assert.Equal(view.position.ToString(), Camera().position.ToString());
        Assert.Equal(view.rotation.eulerAngles.ToString(), Camera().rotation.eulerAngles.ToString());
    }

    [Fact]
    public void EachKindFliesToItsTargetAndShowsItsNumberedUnits()
    {
        // Each row holds the object tapped under 3DUIRoot, the target the camera must reach, the
        // container of units, and how many units that container must hold.
        string[,] kinds = { { "objMoguwu", "targetMoguwu", "objMoguwuData", "3" }, { "objDazhangpeng", "targetDazhangpeng", "objZhangpengData", "10" },
            { "objFangche", "targetFangche", "objFangcheData", "26" }, { "objMuwu", "targetMuwu", "objMuwuData", "19" } };
        Play.Start();
        Play.Do("tap lyg_dixing/lyg_dimian/lyg_suyingqu");
        // Read straight after the area tap and before any wait; every back press below must bring
        // the camera back to exactly this position.
        Vector3 start = Camera().position;
        Play.Do("wait 2.1");
        for (int i = 0; i < 4; i++)
        {
            Play.Do("tap 3DUIRoot/" + kinds[i, 0], "wait 1.1");
            Assert.Equal(Play.Find(kinds[i, 1]).transform.position.ToString(), Camera().position.ToString());
            Assert.False(Play.On("3DUIRoot"));
            Assert.True(Play.On("UIRootSuYingQu/btnBack"));
            Transform units = Play.Find(kinds[i, 2]).transform;
            Assert.True(units.gameObject.activeInHierarchy);
            Assert.Equal(int.Parse(kinds[i, 3]), units.childCount);
            // Labels count up from 101, so the last of N units reads 100 + N, e.g. 126 in the row
            // with 26 units; the TextMesh sits on the unit's second child.
            Assert.Equal((100 + units.childCount).ToString(), units.GetChild(units.childCount - 1).GetChild(1).GetComponent<TextMesh>().text);
            Assert.Equal("0", units.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name);

            Play.Do("click btnBack", "wait 1.1");
            Assert.False(units.gameObject.activeInHierarchy);
            Assert.True(Play.On("3DUIRoot"));
            Assert.Equal(start.ToString(), Camera().position.ToString());
        }
        // The text Play.Do returns must start with the bracketed name of the scene it ends in.
        Assert.StartsWith("[SceneDaDiTu]", Play.Do("click btnBackScene"));
    }

    [Fact]
    public void TappingAUnitOpensItsInteriorView()
    {
        Play.Start();
        Play.Do("tap lyg_dixing/lyg_dimian/lyg_suyingqu", "tap 3DUIRoot/objFangche");
        Assert.StartsWith("[SceneNeiJing]", Play.Do("tap ObjZhufangXuanze/objFangcheData/105"));
        Assert.Equal("房车    105", Play.Get<Text>("txtFanghao").text);
        Transform model = Play.Find("Model").transform;
        for (int i = 0; i < model.childCount; i++)
        {
            // Unit 105 must show the model named fangche102 and leave every other child of Model
            // off.
            Assert.Equal(model.GetChild(i).name == "fangche102", model.GetChild(i).gameObject.activeSelf);
        }

        // A later pick of room or kind keeps the unit's kind or room.
        string[,] picks = { { "click btnFanghao", "click 103", "木屋    103" }, { "click btnQuyuxuanze", "click btnMoguwu", "蘑菇屋    105" } };
        for (int i = 0; i < 2; i++)
        {
            // Each round reopens unit 105 of objMuwuData, then changes only the room (103) or only
            // the kind (btnMoguwu); the label must keep the half that was not changed.
            Play.Do("click btnBack", "tap 3DUIRoot/objMuwu", "tap ObjZhufangXuanze/objMuwuData/105", picks[i, 0], picks[i, 1]);
            Assert.Equal(picks[i, 2], Play.Get<Text>("txtFanghao").text);
        }
        Assert.True(Play.On("Model/moguwu102"));
    }

    [Fact]
    public void InteriorViewChoosesKindAndRoomAndReserves()
    {
        Play.Start();
        Play.Do("tap lyg_dixing/lyg_dimian/lyg_suyingqu", "tap 3DUIRoot/objFangche", "tap ObjZhufangXuanze/objFangcheData/101", "click btnQuyuxuanze");
        Assert.True(Play.On("objFangxingxuanze"));
        Play.Do("click btnQuyuxuanze");
        Assert.False(Play.On("objFangxingxuanze"));
        Play.Do("click btnQuyuxuanze", "click btnMuwu");
        Assert.False(Play.On("objFangxingxuanze"));
        Assert.True(Play.On("Model/muwu101"));

        Play.Do("click btnFanghao", "click btnFanghao", "click btnFanghao");
        // Three presses must still leave exactly five room entries, so opening the list again does
        // not add rooms.
        Assert.Equal(5, Play.Find("Viewport/Content").transform.childCount);
        Play.Do("click 104");
        Assert.Equal("木屋    104", Play.Get<Text>("txtFanghao").text);
        Assert.True(Play.On("Model/muwu102"));
        Assert.False(Play.On("objscrollFanghao"));

        foreach (string close in new[] { "btnQueding", "btnYudingBack" })
        {
            Play.Do("click btnYuding");
            Assert.True(Play.On("objYuding"));
            Play.Do("click " + close);
            Assert.False(Play.On("objYuding"));
        }
        Assert.StartsWith("[SceneSuYingQu]", Play.Do("click btnBack"));
    }

    [Fact]
    public void OtherViewsSetUpTheCameraAndGoBack()
    {
        Play.Start();
        foreach (string scene in new[] { "SceneGeZiBaJie", "SceneNongQuTiYan" })
        {
            Assert.StartsWith("[" + scene + "]", Play.Do("open " + scene));
            Assert.NotNull(UnityEngine.Camera.main.GetComponent<ZENDENIACameraControl>());
            Assert.StartsWith("[SceneDaDiTu]", Play.Do("click btnBackScene"));
        }
    }
}
