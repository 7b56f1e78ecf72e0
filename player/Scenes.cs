// The scenes' objects, built in code as loading each scene does in Unity: only the objects, names,
// children, components and inspector values that the scripts use.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Scenes
{
    /// <summary>
    /// Engine.Reset clears both Engine.Scenes and the assets, so this must run after the reset and
    /// before the first scene load, as in Player.Start. SceneGeZiBaJie and SceneNongQuTiYan share
    /// the same builder.
    /// </summary>
    public static void Register(string url)
    {
        Engine.Scenes["SceneStart"] = () => Go("GameStart").AddComponent<GameStart>().strUrl = url;
        Engine.Scenes["SceneDaDiTu"] = DaDiTu;
        Engine.Scenes["SceneSuYingQu"] = SuYingQu;
        Engine.Scenes["SceneNeiJing"] = NeiJing;
        Engine.Scenes["SceneGeZiBaJie"] = Other;
        Engine.Scenes["SceneNongQuTiYan"] = Other;

        // The template that Resources gives for btnFanghaoItem: a button with a txtFanghaoNum Text
        // child.
        GameObject item = Button("btnFanghaoItem", null);
        Go("txtFanghaoNum", item.transform).AddComponent<Text>();
        Resources.Register("btnFanghaoItem", item);
        Resources.Register("zhufangState/0", new Sprite { name = "0" });
    }

    /// <summary>
    /// With a null parent the object becomes a root. The active state is set after parenting.
    /// </summary>
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static GameObject Button(string name, Transform parent, bool active = true)
    {
        GameObject g = Go(name, parent, active);
        g.AddComponent<Image>();
        g.AddComponent<Button>();
        return g;
    }

    /// <summary>
    /// Returns the parent so a call can be nested, as with the input panel and its keyboard below.
    /// </summary>
    static Transform Buttons(Transform parent, params string[] names)
    {
        foreach (string name in names)
        {
            Button(name, parent);
        }
        return parent;
    }

    /// <summary>
    /// Also makes an empty root named Models. The camera is a root, so its local pose is its world
    /// pose.
    /// </summary>
    static Camera MainCamera(Vector3 position, Vector3 euler)
    {
        GameObject g = Go("Main Camera");
        g.transform.localPosition = position;
        g.transform.localRotation = Quaternion.Euler(euler);
        Go("Models");
        return g.AddComponent<Camera>();
    }

    static Material Material(string name)
    {
        return new Material { name = name };
    }

    // The inspector: each field of the UI root that names an object of the scene gets that object.
    static void Wire(Component root)
    {
        // GetFields() returns public fields only. Each field name is looked up with Engine.Find,
        // hidden objects included, and the first match wins. A GameObject field gets the object
        // itself. A Component-typed field gets GetComponent of that type, which is null when the
        // object lacks it; for example, a Button field btnBack gets the Button on btnBack. Fields
        // of other types, or names with no object, are left as they were.
        foreach (FieldInfo f in root.GetType().GetFields())
        {
            GameObject g = Engine.Find(f.Name, true);
            if (g != null && f.FieldType == typeof(GameObject))
            {
                f.SetValue(root, g);
            }
            else if (g != null && typeof(Component).IsAssignableFrom(f.FieldType))
            {
                f.SetValue(root, typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(f.FieldType).Invoke(g, null));
            }
        }
    }

    static void DaDiTu()
    {
        // From (0, 40, -40), pitched 45 degrees down, the camera looks straight at the origin.
        Camera camera = MainCamera(new Vector3(0, 40, -40), new Vector3(45, 0, 0));
        Skybox sky = camera.gameObject.AddComponent<Skybox>();
        sky.material = Material("Skybox");
        camera.gameObject.AddComponent<SkyControl>().skybox = sky;

        Transform icons = Go("ObjGonggongsheshi").transform;
        foreach (string name in new[] { "objCanyingIcon", "objCesuoIcon", "objYoukezixunIcon" })
        {
            Go(name, icons, false);
        }
        Transform dixing = Go("lyg_dixing").transform;
        Transform dimian = Go("lyg_dimian", dixing).transform;
        Go("lyg_tuozhanjidi", dimian);
        Go("lyg_gezibajie", dimian);
        Go("lyg_suyingqu", dimian);
        // Two objects share this name. The path lyg_dixing/lyg_nongqutiyan/lyg_nongqutiyan reaches
        // the inner one.
        Go("lyg_nongqutiyan", Go("lyg_nongqutiyan", dixing).transform);

        GameObject water = Go("Water");
        Material waterMaterial = Material("Water");
        waterMaterial.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
        waterMaterial.SetFloat("_WaveScale", 0.118f);
        water.AddComponent<MeshRenderer>().material = waterMaterial;
        water.AddComponent<WaterBasic>();

        GameObject ui = Go("UIRootDaDiTu");
        foreach (string name in new[] { "btnZhoubian", "btnLianxi", "btnYoukefuwu" })
        {
            // Each main button gets a hidden child objMainBtnItem carrying MainBtnItem, its pop-up
            // menu.
            GameObject menu = Go("objMainBtnItem", Button(name, ui.transform).transform, false);
            menu.AddComponent<MainBtnItem>();
        }
        // This must come after the loop, and it needs inactive objects included because the menu
        // is still hidden. The three service buttons go under btnYoukefuwu's menu.
        Buttons(Engine.Find("btnYoukefuwu/objMainBtnItem", true).transform, "btnCanying", "btnCesuo", "btnYoukezixun");
        Buttons(ui.transform, "btnFuwei", "btnKefangyingdao", "btnBack");
        Transform input = Buttons(Go("objInputFanghao", ui.transform, false).transform, "btnCloseInput", "btnQuerenfanghao", "btnQuxiaoInput");
        // Keys named 0 to 9 and btnDelete sit beside txtFanghao under objJianpan, the names and
        // layout FanghaoInput looks up.
        Transform keys = Buttons(Go("objJianpan", input).transform, "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "btnDelete");
        Go("txtFanghao", keys).AddComponent<Text>();
        Transform route = Go("objDaohang", ui.transform, false).transform;
        Go("luxian1", route);
        Go("luxian2", route);
        Button("btnBackDaohang", route);
        // Wire comes last so every field finds its object. Awake runs only after the builder
        // returns, so UIRootBase's Awake sees all these buttons.
        Wire(ui.AddComponent<UIRootDaDiTu>());
    }

    static void SuYingQu()
    {
        MainCamera(new Vector3(0, 60, -50), new Vector3(50, 0, 0));
        Transform ui3d = Go("3DUIRoot").transform;
        Transform targets = Go("ObjZhusuAreaTargets").transform;
        string[] kinds = { "Moguwu", "Dazhangpeng", "Fangche", "Muwu" };
        for (int i = 0; i < kinds.Length; i++)
        {
            Go("obj" + kinds[i], ui3d);
            Transform target = Go("target" + kinds[i], targets).transform;
            // Targets step along a row: i = 0 sits at (-60, 20, 0) with yaw 0, and i = 3 at (60,
            // 20, 30) with yaw 270.
            target.localPosition = new Vector3(-60 + 40 * i, 20, 10 * i);
            target.localRotation = Quaternion.Euler(30, 90 * i, 0);
        }
        Transform views = Go("CameraAreaPos").transform;
        for (int i = 0; i < 4; i++)
        {
            Transform view = Go("view" + i, views).transform;
            // The views run from (-45, 50, -40) with yaw 0 to (45, 50, -40) with yaw 60.
            view.localPosition = new Vector3(30 * i - 45, 50, -40);
            view.localRotation = Quaternion.Euler(40, 20 * i, 0);
        }

        GameObject xuanze = Go("ObjZhufangXuanze");
        ZhufangControl control = xuanze.AddComponent<ZhufangControl>();
        // Panels of 3, 10, 26 and 19 units, each starting hidden.
        control.objMoguwu = Units("objMoguwuData", xuanze.transform, 3);
        control.objZhangpeng = Units("objZhangpengData", xuanze.transform, 10);
        control.objFangche = Units("objFangcheData", xuanze.transform, 26);
        control.objMuwu = Units("objMuwuData", xuanze.transform, 19);

        GameObject ui = Go("UIRootSuYingQu");
        Button("btnBack", ui.transform, false);
        Button("btnBackScene", ui.transform);
        Wire(ui.AddComponent<UIRootSuYingQu>());
    }

    static GameObject Units(string name, Transform parent, int count)
    {
        GameObject panel = Go(name, parent, false);
        for (int i = 0; i < count; i++)
        {
            // Units are named from 101 up; a count of 3 gives 101, 102 and 103. FangcheChoose
            // keeps its default type and number here.
            GameObject unit = Go((101 + i).ToString(), panel.transform);
            unit.AddComponent<FangcheChoose>();
            Go("state", unit.transform).AddComponent<SpriteRenderer>();
            Go("number", unit.transform).AddComponent<TextMesh>();
        }
        return panel;
    }

    static void NeiJing()
    {
        MainCamera(new Vector3(0, 3, -6), new Vector3(15, 0, 0));
        Transform model = Go("Model").transform;
        foreach (ZhufangType type in new[] { ZhufangType.fangche, ZhufangType.dazhangpeng, ZhufangType.muwu, ZhufangType.moguwu })
        {
            // The enum's member name is used, so the objects are fangche101, fangche102 and so on
            // for each type.
            Go(type + "101", model);
            Go(type + "102", model);
        }
        GameObject ui = Go("UIRootNeiJing");
        Buttons(ui.transform, "btnBack", "btnQuyuxuanze", "btnFanghao", "btnYuding");
        Buttons(Go("objFangxingxuanze", ui.transform, false).transform, "btnFangche", "btnZhangpeng", "btnMuwu", "btnMoguwu");
        // Content sits under Viewport, which sits under the hidden objscrollFanghao.
        Go("Content", Go("Viewport", Go("objscrollFanghao", ui.transform, false).transform).transform);
        Go("txtFanghao", ui.transform).AddComponent<Text>();
        Buttons(Go("objYuding", ui.transform, false).transform, "btnQueding", "btnYudingBack");
        Wire(ui.AddComponent<UIRootNeiJing>());
    }

    static void Other()
    {
        MainCamera(new Vector3(0, 50, -30), new Vector3(45, 0, 0));
        GameObject ui = Go("UIRootOther");
        Button("btnBackScene", ui.transform);
        Wire(ui.AddComponent<UIRootOther>());
    }
}
