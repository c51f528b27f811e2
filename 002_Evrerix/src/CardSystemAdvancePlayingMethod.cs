/*
 * Rules popup for card advancement. Awake resolves the title, explanation and content labels and
 * the close button; ShowView activates the panel and the close button deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using Civil.Data.Card;

public class CardSystemAdvancePlayingMethod : MonoBehaviour
{
    private UILabel titleText;
    private UILabel explainText;
    private UILabel contentLabel;
    private UIButton closeBtn;

    private void Awake()
    {
        this.titleText = this.transform.Find("Label_Title").GetComponent<UILabel>();
        this.explainText = this.transform.Find("Label_Explain").GetComponent<UILabel>();
        this.contentLabel = this.transform.Find("Label_Content").GetComponent<UILabel>();
        this.closeBtn = this.transform.Find("Btn_Close").GetComponent<UIButton>();
        // Uses += so that listeners already on the button stay attached.
        UIEventListener.Get(this.closeBtn.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClockCloseBtn);
    }

    private void OnClockCloseBtn(GameObject go)
    {
        base.gameObject.SetActive(false);
    }

    public void ShowView()
    {
        base.gameObject.SetActive(true);
    }
}
