/*
 * Lets the player pick a face from a panel of buttons and appends that face's code to the chat
 * input. Each button's GameObject name is its index into the code table.
 */
using UnityEngine;

public class ChatFaceController : MonoBehaviour {

    public GameObject FacePanelObj;
    public UIButton[] FacesButton;
    public UIInput MsgInput;

    /// <summary>
    /// Indexed by the face button's name parsed as an integer.
    /// </summary>
    private static string[] FaceEncode = { "902001", "902002", "902003", "902004", "902005", "902006", "902007", "902008" };

    /// <summary>
    /// The handler is added here and removed in OnDisable, so re-enabling the component does not
    /// stack duplicate click handlers.
    /// </summary>
    void OnEnable() {
        for (int i = 0, icount = FacesButton.Length; i < icount; ++i)
        {
            UIEventListener.Get(FacesButton[i].gameObject).onClick += OnClickFaceButton;
        }
    }

    void OnDisable()
    {

        for (int i = 0, icount = FacesButton.Length; i < icount; ++i)
        {
            UIEventListener.Get(FacesButton[i].gameObject).onClick -= OnClickFaceButton;
        }
    }

    /* Button handlers */
    public void OnClickOpenFacePanelButton()
    {
        FacePanelObj.SetActive(true);
    }

    public void OnClickCloseFacePanelButton()
    {
        FacePanelObj.SetActive(false);
    }

    public void OnClickFaceButton(GameObject go)
    {
        // Button names must be plain integers, or int.Parse throws. The panel still closes when
        // the index is past the end of the table or no input is set.
        int index = int.Parse(go.name);

        if (null != MsgInput && index < FaceEncode.Length)
        {
            MsgInput.value += FaceEncode[index];
        }

        FacePanelObj.SetActive(false);
    }
}
