/*
 * A dialog that runs the base click handling first, then calls OnBackPressed when the clicked
 * button is btnBack.
 */
using UnityEngine;
using UnityEngine.UI;
using BELSALIA;

namespace BELSALIA
{
    public class OneImageDialog : UIDialogBase
    {

        /// <summary>
        /// 返回按钮
        /// </summary>
        public Button btnBack;

        /// <summary>
        /// 预定按钮
        /// </summary>
        public Button btnYuding;

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);
            // btnYuding is not matched here, so the base handler alone deals with it.
            if (btn.Equals(btnBack))
            {
                OnBackPressed();
            }
        }
    }
}
