/*
 * Builds the room table and shows it on scene objects. Awake sets the static Instance and
 * sZhufangData and fills four item arrays numbered from 101: 26 fangche, 3 moguwu, 19 muwu and 10
 * dazhangpeng. It stores them by ZhufangType and then calls SetZhufangModel. SetZhufangModel
 * copies each item onto the matching child of its group object: the FangcheChoose fields, a state
 * sprite and the number text. showChooseArea shows one group and hides the rest.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 住房控制器
/// </summary>
public class ZhufangControl : MonoBehaviour
{

    /// <summary>
    /// Static, so it is replaced whenever an instance runs Awake.
    /// </summary>
    public static ZhufangData sZhufangData;

    //蘑菇屋
    public GameObject objMoguwu;

    //大帐篷
    public GameObject objZhangpeng;

    //房车
    public GameObject objFangche;

    //木屋
    public GameObject objMuwu;

    public static ZhufangControl Instance;

    public void Awake()
    {
        Instance = this;
        sZhufangData = new ZhufangData();

        ZhufangDataItem[] fangche = new ZhufangDataItem[26];
        for (int i = 0; i < fangche.Length; i++)
        {
            fangche[i] = new ZhufangDataItem();
            // i = 0 gives 101, and for fangche i = 25 gives 126.
            fangche[i].bianhao = 100 + (i + 1);
        }

        ZhufangDataItem[] moguwu = new ZhufangDataItem[3];
        for (int i = 0; i < moguwu.Length; i++)
        {
            moguwu[i] = new ZhufangDataItem();
            moguwu[i].bianhao = 100 + (i + 1);
        }

        ZhufangDataItem[] muwu = new ZhufangDataItem[19];
        for (int i = 0; i < muwu.Length; i++)
        {
            muwu[i] = new ZhufangDataItem();
            muwu[i].bianhao = 100 + (i + 1);
        }

        ZhufangDataItem[] zhangpeng = new ZhufangDataItem[10];
        for (int i = 0; i < zhangpeng.Length; i++)
        {
            zhangpeng[i] = new ZhufangDataItem();
            zhangpeng[i].bianhao = 100 + (i + 1);
        }

        sZhufangData.data[ZhufangType.moguwu] = moguwu;
        sZhufangData.data[ZhufangType.fangche] = fangche;
        sZhufangData.data[ZhufangType.muwu] = muwu;
        sZhufangData.data[ZhufangType.dazhangpeng] = zhangpeng;

        // Called only after all four arrays are in the dictionary, since it reads every entry.
        SetZhufangModel();
    }

    public void SetZhufangModel()
    {
        foreach (var pair in sZhufangData.data)
        {
            for (int i = 0; i < pair.Value.Length; i++)
            {

                GameObject obj = null;
                if (pair.Key.Equals(ZhufangType.fangche))
                {
                    obj = objFangche;
                }
                else if (pair.Key.Equals(ZhufangType.dazhangpeng))
                {
                    obj = objZhangpeng;
                }
                else if (pair.Key.Equals(ZhufangType.moguwu))
                {
                    obj = objMoguwu;
                }
                else if (pair.Key.Equals(ZhufangType.muwu))
                {
                    obj = objMuwu;
                }

                // Child i of the group stands for item i. Each group needs at least as many
                // children as items (26 for fangche), each with a FangcheChoose, a SpriteRenderer
                // on child 0 and a TextMesh on child 1. Otherwise GetChild throws or GetComponent
                // returns null.
                obj.transform.GetChild(i).GetComponent<FangcheChoose>().type = pair.Key;
                obj.transform.GetChild(i).GetComponent<FangcheChoose>().state = pair.Value[i].state;
                obj.transform.GetChild(i).GetComponent<FangcheChoose>().bianhao = pair.Value[i].bianhao;
                // Items built in Awake keep state 0, so they load zhufangState/0.
                obj.transform.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = getImgByState(pair.Value[i].state);
                obj.transform.GetChild(i).GetChild(1).GetComponent<TextMesh>().text = pair.Value[i].bianhao.ToString();
            }
        }
    }

    public Sprite getImgByState(int state)
    {
        // Resources.Load returns null when no sprite exists at the path, which leaves the renderer
        // with no sprite.
        return Resources.Load<Sprite>("zhufangState/" + state);
    }

    public void showChooseArea(ZhufangType type)
    {
        objFangche.gameObject.SetActive(false);
        objMuwu.gameObject.SetActive(false);
        objMoguwu.gameObject.SetActive(false);
        objZhangpeng.gameObject.SetActive(false);
        // A type outside the four cases leaves every group hidden.
        switch (type)
        {
            case ZhufangType.fangche:
                objFangche.gameObject.SetActive(true);
                break;
            case ZhufangType.muwu:
                objMuwu.gameObject.SetActive(true);
                break;
            case ZhufangType.moguwu:
                objMoguwu.gameObject.SetActive(true);
                break;
            case ZhufangType.dazhangpeng:
                objZhangpeng.gameObject.SetActive(true);
                break;
        }
    }

    public class ZhufangData
    {
        public Dictionary<ZhufangType, ZhufangDataItem[]> data = new Dictionary<ZhufangType, ZhufangDataItem[]>();
    }

    public class ZhufangDataItem
    {
        /// <summary>
        /// Not assigned in Awake, so every item starts at 0.
        /// </summary>
        public int state;
        public int bianhao;
    }

}
