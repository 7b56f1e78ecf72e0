/*
 * Drives the player through text commands and checks each outcome: area taps, camera turn, drag,
 * zoom and reset, menu and icon toggles, room-number entry and routes, the back message, and sky
 * and water animation. Each test calls Play.Start first, so each case begins from its own content
 * folder and data path.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    [Fact]
    public void EachAreaOpensTheLodgingAreaWithItsIndex()
    {
        string[] areas = { "lyg_dimian/lyg_suyingqu", "lyg_dimian/lyg_gezibajie", "lyg_dimian/lyg_tuozhanjidi", "lyg_nongqutiyan/lyg_nongqutiyan" };
        Play.Start();
        for (int i = 0; i < areas.Length; i++)
        {
            // Play.Do joins one result per command with newlines, so element 1 is the tap's result
            // while the open's result has no newline of its own; each area's array index must
            // become ConfigManager.SceneIndex.
            Assert.StartsWith("[SceneSuYingQu]", Play.Do("open SceneDaDiTu", "tap lyg_dixing/" + areas[i]).Split('\n')[1]);
            Assert.Equal(i, ConfigManager.SceneIndex);
        }
    }

    [Fact]
    public void CameraAutoRotatesTurnsZoomsWithinItsDistancesAndResets()
    {
        Play.Start();
        Transform cam = Camera.main.transform;
        float yaw = cam.rotation.eulerAngles.y;
        Play.Do("wait 1");
        Assert.InRange(cam.rotation.eulerAngles.y - yaw, 2, 4);

        yaw = cam.rotation.eulerAngles.y;
        Play.Do("drag 2");
        Assert.InRange(cam.rotation.eulerAngles.y - yaw, 10, 10.5f);

        Play.Do("zoom 1");
        // Precision 1 rounds both sides to one decimal: one zoom step must leave the camera about
        // 46.6 from the origin, which is 10 less than the 56.57 length of (0, 40, -40), and large
        // steps either way must stop at 15 and 70.
        Assert.Equal(46.57f, cam.position.magnitude, 1);
        Play.Do("zoom 20");
        Assert.Equal(15, cam.position.magnitude, 3);
        Play.Do("zoom -20");
        Assert.Equal(70, cam.position.magnitude, 3);

        Play.Do("click btnFuwei", "wait 1.1");
        // Unity prints a Vector3 with two decimals, so this string compare checks the reset
        // position to that precision, and the position must still hold a second later.
        Assert.Equal("(0.00, 40.00, -40.00)", cam.position.ToString());
        Assert.Equal(45, cam.rotation.eulerAngles.x, 2);
        Play.Do("wait 1");
        Assert.Equal("(0.00, 40.00, -40.00)", cam.position.ToString());
        Play.Do("click btnFuwei", "wait 2");
        Assert.NotEqual("(0.00, 40.00, -40.00)", cam.position.ToString());
    }

    [Fact]
    public void ServiceMenusOpenAndClose()
    {
        Play.Start();
        foreach (string btn in new[] { "btnZhoubian", "btnLianxi", "btnYoukefuwu" })
        {
            Play.Do("click " + btn);
            Assert.True(Play.On(btn + "/objMainBtnItem"));
            Play.Do("click " + btn);
            Assert.False(Play.On(btn + "/objMainBtnItem"));
        }
    }

    [Fact]
    public void OneFacilityLayerAtATimeAndItsButtonTurnsYellow()
    {
        Play.Start();
        Play.Do("click btnYoukefuwu", "click btnCesuo");
        Assert.True(Play.On("objCesuoIcon"));
        // Picking an item shows its icon, tints its button yellow and closes the menu; picking
        // another clears the first, and picking the same one again hides it.
        Assert.Equal(Color.yellow, Play.Get<Image>("btnCesuo").color);
        Assert.False(Play.On("btnYoukefuwu/objMainBtnItem"));

        Play.Do("click btnYoukefuwu", "click btnCanying");
        Assert.True(Play.On("objCanyingIcon"));
        Assert.False(Play.On("objCesuoIcon"));
        Assert.Equal(Color.white, Play.Get<Image>("btnCesuo").color);

        Play.Do("click btnYoukefuwu", "click btnCanying");
        Assert.False(Play.On("objCanyingIcon"));
        Assert.Equal(Color.white, Play.Get<Image>("btnCanying").color);
    }

    [Fact]
    public void RoomGuideTypesTheNumberAndShowsOneRoute()
    {
        Play.Start();
        // btnDelete drops the last digit, so 1, 0, 8, delete, 3 leaves "103".
        Play.Do("click btnKefangyingdao", "click 1", "click 0", "click 8", "click btnDelete", "click 3");
        Assert.Equal("103", Play.Get<Text>("txtFanghao").text);
        Play.Do("click btnQuerenfanghao");
        Assert.False(Play.On("objInputFanghao"));
        // Comparing the two active flags requires exactly one of the two routes to be visible.
        Assert.NotEqual(Play.On("objDaohang/luxian1"), Play.On("objDaohang/luxian2"));
        Play.Do("click btnBackDaohang");
        Assert.False(Play.On("objDaohang"));

        foreach (string close in new[] { "btnCloseInput", "btnQuxiaoInput" })
        {
            Play.Do("click btnKefangyingdao", "click " + close);
            Assert.False(Play.On("objInputFanghao"));
        }
    }

    [Fact]
    public void BackHandsTheNativeAppTheBackMessage()
    {
        Play.Start();
        string printed = Play.Printed(() => Play.Do("click btnBack"));
        Assert.Contains("NativeApp got: {\"UNITY2CPP_TYPE_KEY\":\"0\",\"url\":\"NORDAREX://\"}", printed);
    }

    [Fact]
    public void SkyTurnsAndWrapsAndWaterOffsetStaysInUnitRange()
    {
        Play.Start();
        Material sky = Camera.main.GetComponent<Skybox>().material;
        float rot = sky.GetFloat("_Rotation");
        Play.Do("wait 1");
        // _Rotation must grow by 0.7 per second of waiting, checked to two decimals.
        Assert.Equal(rot + 0.7f, sky.GetFloat("_Rotation"), 2);
        Camera.main.GetComponent<SkyControl>().rot = 359.99f;
        Play.Do("wait 0");
        // With rot set to 359.99, the next update must wrap _Rotation into 0 to 0.1 instead of
        // passing 360.
        Assert.InRange(sky.GetFloat("_Rotation"), 0, 0.1f);

        Vector4 offset = Play.Get<MeshRenderer>("Water").material.GetVector("_WaveOffset");
        foreach (float part in new[] { offset.x, offset.y, offset.z, offset.w })
        {
            Assert.InRange(part, 0, 0.9999f);
        }
        Assert.NotEqual(0, offset.x);
    }
}
