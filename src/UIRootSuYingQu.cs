/*
 * Drives a 3D area-selection screen. Start looks up the scene objects by name and binds each of
 * four clickable 3D objects to one camera target and one data panel. It also creates the camera
 * controller and tweens it to a starting view picked by ConfigManager.SceneIndex. A click calls
 * MoveTo, which hides the 3D UI root, shows btnBack and flies the main camera to the target.
 * BackView undoes that by reverting the camera, hiding btnBack, showing the UI root again and
 * clearing the area choice. BackScene leaves for the "SceneDaDiTu" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIRootSuYingQu : UIRootBase
{

    public Button btnBack;
    public Button btnBackScene;

    public GameObject UI3DRoot;
    public GameObject objMoguwu;
    public GameObject objDazhangpeng;
    public GameObject objFangche;
    public GameObject objMuwu;

    public GameObject targetMoguwu;
    public GameObject targetDazhangpeng;
    public GameObject targetFangche;
    public GameObject targetMuwu;


    public GameObject ObjZhufangXuanze;


    public GameObject objMoguwuData;
    public GameObject objZhangpengData;
    public GameObject objFangcheData;
    public GameObject objMuwuData;

    public ZENDENIACameraControl cameraControl;

    public void Start()
    {
        // GameObject.Find only finds active objects, but transform.Find also finds inactive
        // children. Every named child must exist, because calling .gameObject on a null result
        // throws.
        UI3DRoot = GameObject.Find("3DUIRoot");
        objMoguwu = UI3DRoot.transform.Find("objMoguwu").gameObject;
        objDazhangpeng = UI3DRoot.transform.Find("objDazhangpeng").gameObject;
        objFangche = UI3DRoot.transform.Find("objFangche").gameObject;
        objMuwu = UI3DRoot.transform.Find("objMuwu").gameObject;

        targetMoguwu = GameObject.Find("ObjZhusuAreaTargets/targetMoguwu");
        targetDazhangpeng = GameObject.Find("ObjZhusuAreaTargets/targetDazhangpeng");
        targetFangche = GameObject.Find("ObjZhusuAreaTargets/targetFangche");
        targetMuwu = GameObject.Find("ObjZhusuAreaTargets/targetMuwu");

        ObjZhufangXuanze = GameObject.Find("ObjZhufangXuanze");


        objMoguwuData = ObjZhufangXuanze.transform.Find("objMoguwuData").gameObject;
        objZhangpengData = ObjZhufangXuanze.transform.Find("objZhangpengData").gameObject;
        objFangcheData = ObjZhufangXuanze.transform.Find("objFangcheData").gameObject;
        objMuwuData = ObjZhufangXuanze.transform.Find("objMuwuData").gameObject;



        // Each handler pairs one 3D object with one target and one data panel. The four pairs must
        // stay matched, or a click opens the wrong panel.
        Event3D.addEvent(objMoguwu, () => {
            MoveTo(targetMoguwu);
            objMoguwuData.gameObject.SetActive(true);
        });
        Event3D.addEvent(objDazhangpeng, () => {
            MoveTo(targetDazhangpeng);
            objZhangpengData.gameObject.SetActive(true);
        });
        Event3D.addEvent(objFangche, () => {
            MoveTo(targetFangche);
            objFangcheData.gameObject.SetActive(true);
        });
        Event3D.addEvent(objMuwu, () => {
            MoveTo(targetMuwu);
            objMuwuData.gameObject.SetActive(true);
        });




        // The Bounds has center (0,0,44) and size (260,1000,320). It therefore spans x from −130
        // to 130, y from −500 to 500 and z from −116 to 204.
        cameraControl = ZENDENIACameraControl.Create(Camera.main, GameObject.Find("Models").transform, new Bounds(new Vector3(0, 0, 44), new Vector3(260, 1000, 320)), 15, 1, 70, 1, false);
        cameraControl.isAutoRotate = false;

        // SceneIndex must be a valid child index of CameraAreaPos, because GetChild throws when
        // the index is out of range.
        Transform tagViewPos = GameObject.Find("CameraAreaPos").transform.GetChild(ConfigManager.SceneIndex);

        if (tagViewPos != null)
        {
            // The position and rotation tweens run together and both last 2 seconds.
            cameraControl.transform.DOLocalMove(tagViewPos.localPosition, 2);
            cameraControl.transform.DOLocalRotate(tagViewPos.localRotation.eulerAngles, 2);
        }

    }

    public override void OnClick(Button btn)
    {
        base.OnClick(btn);
        // The two button checks are independent, so each click is tested against both buttons.
        if (btn.Equals(btnBackScene))
        {
            BackScene();
        }

        if (btn.Equals(btnBack))
        {
            OnClickbtnBack();
        }
    }


    /// <summary>
    /// UI切换到3D场景 back按钮点击
    /// </summary>
    public void BackOpen()
    {
        btnBack.gameObject.SetActive(true);
        UI3DRoot.gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnClickbtnBack()
    {
        BackView();
    }


    /// <summary>
    /// 返回3D场景主界面
    /// </summary>
    public void BackView()
    {
        // Reverses what MoveTo changed: the camera returns, btnBack is hidden and the 3D UI root
        // is shown again.
        cameraControl.revert(true);
        btnBack.gameObject.SetActive(false);
        UI3DRoot.gameObject.SetActive(true);
        ZhufangControl.Instance.showChooseArea(ZhufangType.NULL_TYPE);
    }


    /// <summary>
    /// 3D主场景 返回back按钮点击
    /// </summary>
    public void BackScene()
    {
        SceneLoading.OpenScene("SceneDaDiTu");
    }


    /// <summary>
    /// 切换到3D场景 
    /// </summary>
    /// <param name="tagObj">相机目标位置</param>
    public void MoveTo(GameObject tagObj)
    {
        btnBack.gameObject.SetActive(true);
        UI3DRoot.gameObject.SetActive(false);

        // Both tweens last 1 second and move the camera's local position and rotation toward the
        // target's world position and rotation.
        Camera.main.transform.DOLocalMove(tagObj.transform.position, 1);
        Camera.main.transform.DOLocalRotate(tagObj.transform.rotation.eulerAngles, 1);

    }







}
