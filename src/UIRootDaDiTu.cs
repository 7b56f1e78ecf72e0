/*
 * Runs the map screen. Start looks up facility icon groups and four ground objects, and gives each
 * object a 3D click handler that sets ConfigManager.SceneIndex and opens SceneSuYingQu. It also
 * creates an auto-rotating camera control. OnClick receives the pressed button and routes it. The
 * reset button toggles rotation. Three menu buttons open and close their item lists, and three
 * facility buttons act as mutually exclusive toggles. The back button leaves the app, and the
 * room-guide button opens a dialog whose confirm shows one of two routes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIRootDaDiTu : UIRootBase
{
    public Button btnFuwei;

    public Button btnZhoubian;
    public Button btnLianxi;
    public Button btnYoukefuwu;

    //客房引导功能
    public Button btnKefangyingdao;

    public Button btnCanying;
    public Button btnCesuo;
    public Button btnYoukezixun;
    public Button btnBack;

    public GameObject objCanyingIcon;
    public GameObject objCesuoIcon;
    public GameObject objYoukezixunIcon;

    //进入各个场景的按钮 
    public GameObject lyg_tuozhanjidi;
    public GameObject lyg_gezibajie;
    public GameObject lyg_suyingqu;
    public GameObject lyg_nongqutiyan;

    public GameObject objInputFanghao;
    public GameObject objDaohang;

    public Button btnCloseInput;
    public Button btnQuerenfanghao;
    public Button btnQuxiaoInput;

    public Button btnBackDaohang;
    public GameObject objJianpan;


    public ZENDENIACameraControl cameraControl;
    // Start is called before the first frame update
    public void Start()
    {
        // The icons are found through transform.Find because, unlike GameObject.Find, it also
        // returns inactive children. ObjGonggongsheshi itself must be active.
        objCanyingIcon = GameObject.Find("ObjGonggongsheshi").transform.Find("objCanyingIcon").gameObject;
        objCesuoIcon = GameObject.Find("ObjGonggongsheshi").transform.Find("objCesuoIcon").gameObject;
        objYoukezixunIcon = GameObject.Find("ObjGonggongsheshi").transform.Find("objYoukezixunIcon").gameObject;

        // Path lookups through GameObject.Find return only active objects. A missing one leaves
        // the field null for the addEvent calls below.
        lyg_tuozhanjidi = GameObject.Find("lyg_dixing/lyg_dimian/lyg_tuozhanjidi");
        lyg_gezibajie = GameObject.Find("lyg_dixing/lyg_dimian/lyg_gezibajie");
        lyg_suyingqu = GameObject.Find("lyg_dixing/lyg_dimian/lyg_suyingqu");
        lyg_nongqutiyan = GameObject.Find("lyg_dixing/lyg_nongqutiyan/lyg_nongqutiyan");
        // All four handlers open the same scene and differ only in the index: 0 suyingqu, 1
        // gezibajie, 2 tuozhanjidi, 3 nongqutiyan. The index is set before OpenScene is called.
        Event3D.addEvent(lyg_suyingqu, () =>
        {
            ConfigManager.SceneIndex = 0;
            SceneLoading.OpenScene("SceneSuYingQu");
        });
        Event3D.addEvent(lyg_gezibajie, () =>
        {
            ConfigManager.SceneIndex = 1;
            SceneLoading.OpenScene("SceneSuYingQu");
        });
        Event3D.addEvent(lyg_tuozhanjidi, () =>
        {
            ConfigManager.SceneIndex = 2;
            SceneLoading.OpenScene("SceneSuYingQu");
        });
        Event3D.addEvent(lyg_nongqutiyan, () =>
        {
            ConfigManager.SceneIndex = 3;
            SceneLoading.OpenScene("SceneSuYingQu");
        });


        addScript(objJianpan, "FanghaoInput");

        // The Bounds has center (0,0,44) and size (260,1000,320), so it spans x −130..130, y
        // −500..500 and z −116..204.
        cameraControl = ZENDENIACameraControl.Create(Camera.main, GameObject.Find("Models").transform, new Bounds(new Vector3(0, 0, 44), new Vector3(260, 1000, 320)), 15, 1f, 70, 1, false);
        // Auto-rotation starts on, so the first reset press turns it off.
        cameraControl.isAutoRotate = true;
    }

    public override void OnClick(Button btn)
    {
        // The base handler runs for every button before the routing below.
        base.OnClick(btn);
        if (btn.Equals(btnFuwei))
        {
            OnClickbtnFuwei();
        }
        else if (btn.Equals(btnZhoubian) || btn.Equals(btnLianxi) || btn.Equals(btnYoukefuwu))
        {
            // The three menu buttons share one handler that toggles the MainBtnItem under the
            // pressed button.
            OnClickbtnZhoubian(btn);
        }
        else if (btn.Equals(btnCanying) || btn.Equals(btnCesuo) || btn.Equals(btnYoukezixun))
        {
            OnClickOpenIcon(btn);
        }
        else if (btn.Equals(btnBack))
        {

            // When ZENDENIA.isWebGL() is true, the URL is opened and the method returns. Otherwise
            // a message is sent with the integer of ZENDENIA_MSG_TYPE.BACK as text and the same
            // URL.
            if (ZENDENIA.isWebGL())
            {
                Application.OpenURL("NORDAREX://");
                return;
            }

            Dictionary<string, string> UnityMessage = new Dictionary<string, string>();
            UnityMessage["UNITY2CPP_TYPE_KEY"] = ((int)ZENDENIA_MSG_TYPE.BACK).ToString();
            UnityMessage["url"] = "NORDAREX://";
            SingletonBase<PPPUNITY2CPP>.Instance.sendMessage(UnityMessage, null);

        }
        else if (btn.Equals(btnKefangyingdao))
        {
            OnClickbtnKefangyingdao();
        }
        else if (btn.Equals(btnBackDaohang))
        {
            objDaohang.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces the three buttons' listeners on every open, so one click runs one handler.
    /// </summary>
    private void OnClickbtnKefangyingdao()
    {
        objInputFanghao.gameObject.SetActive(true);
        btnCloseInput.onClick.RemoveAllListeners();
        btnQuerenfanghao.onClick.RemoveAllListeners();
        btnQuxiaoInput.onClick.RemoveAllListeners();

        btnCloseInput.onClick.AddListener(delegate ()
        {
            objInputFanghao.gameObject.SetActive(false);
        });

        btnQuerenfanghao.onClick.AddListener(delegate ()
        {
            objInputFanghao.gameObject.SetActive(false);
            objDaohang.gameObject.SetActive(true);

            // Random.Range with ints excludes the maximum, so it returns 0 or 1. Exactly one of
            // luxian1 and luxian2 ends up active, each about half the time.
            bool bo = Random.Range(0, 2) > 0;
            objDaohang.transform.Find("luxian1").gameObject.SetActive(bo);
            objDaohang.transform.Find("luxian2").gameObject.SetActive(!bo);

        });

        btnQuxiaoInput.onClick.AddListener(delegate ()
        {
            objInputFanghao.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Each facility button toggles its own icon group, turning its image yellow when shown and
    /// white when hidden. It then hides the other two groups, whitens their buttons and closes the
    /// parent menu, so at most one group is visible. Example: with Canying shown, pressing Cesuo
    /// shows Cesuo in yellow and hides Canying in white.
    /// </summary>
    private void OnClickOpenIcon(Button btn)
    {
        if (btn.Equals(btnCanying))
        {
            if (objCanyingIcon.gameObject.activeSelf)
            {
                btn.GetComponent<Image>().color = Color.white;
                objCanyingIcon.gameObject.SetActive(false);
            }
            else
            {
                btn.GetComponent<Image>().color = Color.yellow;
                objCanyingIcon.gameObject.SetActive(true);
            }
            // Needs a MainBtnItem on the button's parent, otherwise GetComponent returns null and
            // this call throws.
            btnCanying.transform.parent.GetComponent<MainBtnItem>().OnClickbtnClose();
            objCesuoIcon.gameObject.SetActive(false);
            objYoukezixunIcon.gameObject.SetActive(false);
            btnCesuo.GetComponent<Image>().color = Color.white;
            btnYoukezixun.GetComponent<Image>().color = Color.white;
        }
        else if (btn.Equals(btnCesuo))
        {
            if (objCesuoIcon.gameObject.activeSelf)
            {
                btn.GetComponent<Image>().color = Color.white;
                objCesuoIcon.gameObject.SetActive(false);
            }
            else
            {
                btn.GetComponent<Image>().color = Color.yellow;
                objCesuoIcon.gameObject.SetActive(true);
            }
            objCanyingIcon.gameObject.SetActive(false);
            objYoukezixunIcon.gameObject.SetActive(false);
            btnCanying.GetComponent<Image>().color = Color.white;
            btnYoukezixun.GetComponent<Image>().color = Color.white;
            btnCesuo.transform.parent.GetComponent<MainBtnItem>().OnClickbtnClose();
        }
        else if (btn.Equals(btnYoukezixun))
        {
            if (objYoukezixunIcon.gameObject.activeSelf)
            {
                btn.GetComponent<Image>().color = Color.white;
                objYoukezixunIcon.gameObject.SetActive(false);
            }
            else
            {
                btn.GetComponent<Image>().color = Color.yellow;
                objYoukezixunIcon.gameObject.SetActive(true);
            }
            objCesuoIcon.gameObject.SetActive(false);
            objCanyingIcon.gameObject.SetActive(false);
            btnCanying.GetComponent<Image>().color = Color.white;
            btnCesuo.GetComponent<Image>().color = Color.white;
            btnYoukezixun.transform.parent.GetComponent<MainBtnItem>().OnClickbtnClose();
        }
    }

    private void OnClickbtnZhoubian(Button btn)
    {
        // OpenorCloseItem is called before isOpen is flipped, so it sees the value from before
        // this press.
        btn.transform.Find("objMainBtnItem").GetComponent<MainBtnItem>().OpenorCloseItem();
        btn.transform.Find("objMainBtnItem").GetComponent<MainBtnItem>().isOpen = !btn.transform.Find("objMainBtnItem").GetComponent<MainBtnItem>().isOpen;
    }

    public void OnClickbtnFuwei()
    {
        // Each press flips auto-rotation and then calls revert(true).
        cameraControl.isAutoRotate = !cameraControl.isAutoRotate;
        cameraControl.revert(true);
    }
}
