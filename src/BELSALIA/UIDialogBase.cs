namespace BELSALIA
{
    /// <summary>
    /// 对话框基类: a UI root whose back hides the dialog.
    /// </summary>
    public class UIDialogBase : UIRootBase
    {
        public virtual void OnBackPressed()
        {
            gameObject.SetActive(false);
        }
    }
}
