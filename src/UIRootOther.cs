/*
 * Creates a camera control for the active scene when Start runs and sends the back button to
 * SceneLoading.backScene. The three scene-name branches pass identical arguments. The Bounds has
 * center (0,0,65) and size (350,1000,600), spanning x −175..175 and z −235..365. The returned
 * control is not kept.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIRootOther : UIRootBase
{
    public Button btnBackScene;

    // Start is called before the first frame update
    void Start()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("SceneGeZiBaJie"))
        {
            ZENDENIACameraControl.Create(Camera.main, GameObject.Find("Models").transform, new Bounds(new Vector3(0, 0, 65), new Vector3(350, 1000, 600)), 15, 1f, 70, 1, false);
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("SceneNongQuTiYan"))
        {
            ZENDENIACameraControl.Create(Camera.main, GameObject.Find("Models").transform, new Bounds(new Vector3(0, 0, 65), new Vector3(350, 1000, 600)), 15, 1f, 70, 1, false);
        }
        else
        {
            ZENDENIACameraControl.Create(Camera.main, GameObject.Find("Models").transform, new Bounds(new Vector3(0, 0, 65), new Vector3(350, 1000, 600)), 15, 1f, 70, 1, false);
        }
    }

    public override void OnClick(Button btn)
    {
        // The base handler runs before the back-button check.
        base.OnClick(btn);
        if (btn.Equals(btnBackScene))
        {
            OnClickbtnBack();
        }
    }

    public void OnClickbtnBack()
    {
        SceneLoading.backScene();
    }
}
