/*
 * Runs the room detail screen. Start wires the buttons, reads the current room kind and number
 * from SingletonZhufangData and shows them. Choosing one of four kinds, or one of five listed
 * numbers (101–105), replaces one half of the pair and calls ShowYixuan. ShowYixuan writes the
 * label and activates the matching child of Model. The booking buttons only show or hide
 * objYuding.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIRootNeiJing : UIRootBase
{
    public Button btnBack;

//选择区域弹出房车 帐篷 木屋 蘑菇屋
    public Button btnQuyuxuanze;

//选择房号 选择房号是弹出当前区域类型的房号
    public Button btnFanghao;

//当选中某个区域类型是弹出的房号选择
    public GameObject objFangxingxuanze;
    public GameObject objscrollFanghao;
    public Button btnFangche;
    public Button btnZhangpeng;
    public Button btnMuwu;
    public Button btnMoguwu;

    public GameObject objModel;
    public Text txtFanghao;

    //预定房间按钮
    public Button btnYuding;

    //预定
    public Button btnQueding;

    public Button btnYudingBack;
    public GameObject objYuding;

    /// <summary>
    /// Holds a ZhufangType value as an int so it can be passed to ShowYixuan.
    /// </summary>
    public int iQuyuType;
    /// <summary>
    /// The default is replaced in Start by the shared data's number.
    /// </summary>
    public int iFanghao = 101;

    // Start is called before the first frame update
    public void Start()
    {
        // GameObject.Find returns only active objects, so Model must be active when Start runs.
        objModel = GameObject.Find("Model");

        btnBack.onClick.AddListener(OnClickbtnBack);
        btnQuyuxuanze.onClick.AddListener(OnClickbtnQita);
        btnFanghao.onClick.AddListener(OnClickbtnFanghao);
        // Each lambda passes its own button so the shared handler can tell the four apart.
        btnMuwu.onClick.AddListener(()=>
        {
            OnClickbtnFangxingxuanze(btnMuwu);
        });

        btnFangche.onClick.AddListener(() =>
        {
            OnClickbtnFangxingxuanze(btnFangche);
        });

        btnZhangpeng.onClick.AddListener(() =>
        {
            OnClickbtnFangxingxuanze(btnZhangpeng);
        });

        btnMoguwu.onClick.AddListener(() =>
        {
            OnClickbtnFangxingxuanze(btnMoguwu);
        });

        btnYuding.onClick.AddListener(OnClickbtnYuding);

        btnQueding.onClick.AddListener(OnClickbtnQueding);

        btnYudingBack.onClick.AddListener(OnClickYudingback);
        // Takes the kind and room from the shared data, so later picks keep the other half.
        iQuyuType = (int)SingletonBase<SingletonZhufangData>.Instance.Type;
        iFanghao = SingletonBase<SingletonZhufangData>.Instance.iBianhao;
        ShowYixuan(iQuyuType, iFanghao);
    }

    private void OnClickbtnFanghao()
    {
        // Each open rebuilds the list: the content's children go through RecycleChilds and then
        // five items are created.
        if (objscrollFanghao.gameObject.activeSelf)
        {
            objscrollFanghao.gameObject.SetActive(false);
        }
        else
        {
            objscrollFanghao.gameObject.SetActive(true);

            Transform parent = objscrollFanghao.transform.Find("Viewport/Content");
            if (parent == null)
            {
                // When the content path is missing, the panel stays shown but is not refilled.
                return;
            }

            ZENDENIAPool.RecycleChilds(parent.gameObject);

            for (int i = 0; i < 5; i++)
            {
                // The copy gives each closure its own value. Capturing i would leave every button
                // at 5 after the loop, giving room 106.
                int index = i;
                GameObject obj = ZENDENIAPool.Create("btnFanghaoItem", parent, true);

                if (obj != null)
                {
                    // Clears any listeners the item already has, so a click runs only the delegate
                    // added here.
                    obj.GetComponent<Button>().onClick.RemoveAllListeners();
                    obj.GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        // index 0 gives 101 and index 4 gives 105, matching the label set below.
                        iFanghao = 100 + index + 1;
                        objscrollFanghao.gameObject.SetActive(false);
                        ShowYixuan(iQuyuType, iFanghao);
                    });

                    obj.transform.Find("txtFanghaoNum").GetComponent<Text>().text = (100 + index + 1).ToString();
                }
            }
        }
    }

    public void OnClickbtnBack()
    {
        SceneLoading.backScene();
    }

    public void OnClickbtnQita()
    {
        objFangxingxuanze.gameObject.SetActive(!objFangxingxuanze.gameObject.activeSelf);
    }

    public void OnClickbtnFangxingxuanze(Button btn)
    {
        // A button matching none of the four leaves iQuyuType unchanged, but the panel still
        // closes and the view refreshes.
        if (btn.Equals(btnFangche))
        {
            iQuyuType = (int)ZhufangType.fangche;
        }
        else if (btn.Equals(btnZhangpeng))
        {
            iQuyuType = (int)ZhufangType.dazhangpeng;
        }
        else if (btn.Equals(btnMuwu))
        {
            iQuyuType = (int)ZhufangType.muwu;
        }
        else if (btn.Equals(btnMoguwu))
        {
            iQuyuType = (int)ZhufangType.moguwu;
        }

        objFangxingxuanze.gameObject.SetActive(false);
        ShowYixuan(iQuyuType, iFanghao);
    }

    public void OnClickbtnYuding()
    {
        objYuding.gameObject.SetActive(true);
    }

    public void OnClickYudingback()
    {
        objYuding.gameObject.SetActive(false);
    }

    public void OnClickbtnQueding()
    {
        objYuding.gameObject.SetActive(false);
    }

    public void ShowYixuan(int quyuType, int fanghaoNum)
    {
        // A type outside the four leaves the kind text empty, so the label shows only the number.
        string strfangxing = "";
        if (quyuType == (int)ZhufangType.fangche)
        {
            strfangxing = "房车";
        }
        else if (quyuType == (int)ZhufangType.dazhangpeng)
        {
            strfangxing = "帐篷";
        }
        else if (quyuType == (int)ZhufangType.muwu)
        {
            strfangxing = "木屋";
        }
        else if (quyuType == (int)ZhufangType.moguwu)
        {
            strfangxing = "蘑菇屋";
        }
        
        // The label uses the number before clamping. Example: muwu 103 shows "木屋    103" but
        // activates muwu102.
        txtFanghao.text = strfangxing + "    " + fanghaoNum;

        if (fanghaoNum > 102)
        {
            fanghaoNum = 102;
        }

        if (fanghaoNum < 101)
        {
            fanghaoNum = 101;
        }

        // The model name is the enum name followed by the clamped number, e.g. fangche101. GetName
        // returns null for an int with no ZhufangType name, leaving only the number.
        string strPath = System.Enum.GetName(typeof(ZhufangType), (ZhufangType)quyuType) + fanghaoNum;

        // Hides every child first so exactly one model stays visible.
        for (int i = 0; i < objModel.transform.childCount; i++)
        {
            objModel.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Finds a direct child by name. A missing name returns null and the SetActive call throws.
        objModel.transform.Find(strPath).gameObject.SetActive(true);
    }
}
