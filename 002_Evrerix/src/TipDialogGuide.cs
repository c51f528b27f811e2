/*
 * Shows a guide dialog with an NPC beside a target. Awake compares the screen with 1280×720 once,
 * shrinks the root on narrower screens, finds the camera, dialog and label, and makes sure
 * Dialog_Layer has a TweenPosition. The Show overloads turn reference screen positions into world
 * positions through that camera. ShowRealPos then places, flips and scales the dialog and slides
 * it in from the side.
 */
using UnityEngine;

public class TipDialogGuide : MonoBehaviour
{

    private UILabel label;
    private Transform npcLayerObj;
    private Transform tipDialog;

    private Camera _camera;
    private TweenPosition tp;

    private float aspectRatio;  // 宽长比 ，

    private Vector3 screen = Vector3.one;

    private void Awake()
    {


        //得到当前屏幕长宽比
        float height = Screen.height;
        float width = Screen.width;
        aspectRatio = width / height;

        screen = new Vector3(width / 1280f, height / 720f, 1);

        // Never enlarges: 1920 wide gives 1, and 960 wide gives 0.75.
        transform.localScale = Vector2.one * Mathf.Min(1, width / 1280f);

        _camera = transform.FindChild("Camera").GetComponent<Camera>();
        tipDialog = transform.FindChild("Camera/Tip_Dialog");
        label = transform.FindChild("Camera/Tip_Dialog/Dialog_Layer/Label").GetComponent<UILabel>();

        npcLayerObj = transform.FindChild("Camera/Tip_Dialog/Dialog_Layer/Npc_Layer");

        GameObject go = transform.FindChild("Camera/Tip_Dialog/Dialog_Layer").gameObject;
        tp = go.GetComponent<TweenPosition>();
        if (tp == null)
        {
            // A tween added here targets the layer's current local position, so the slide ends
            // where the layout put it; an existing tween keeps its own settings.
            tp = go.gameObject.AddComponent<TweenPosition>();
            tp.duration = 0.8f;
            tp.to = go.transform.localPosition;
        }
    }

    /// <param name="pos">拥有该引导功能的对象位置</param>
    /// <param name="offset">微调位置</param>
    /// <param name="content">对话框内容</param>
    /// <param name="isLeft">是否建在目标左边</param>
    public void Show(Vector3 pos, Vector3 offset, string content, bool isLeft)
    {
        // Only the offset is scaled by the screen factors; pos is used as given.
        ShowRealPos(_camera.ScreenToWorldPoint(pos + new Vector3(offset.x * screen.x, offset.y * screen.y, offset.z * screen.z)), content, isLeft);
    }

    public void Show(Vector3 pos, string content, bool isLeft)
    {
        // The whole position is scaled; (640, 360) on a 1920×1080 screen becomes (960, 540). z is
        // multiplied by 1 and acts as the camera distance.
        ShowRealPos(_camera.ScreenToWorldPoint(new Vector3(pos.x * screen.x, pos.y * screen.y, pos.z * screen.z)), content, isLeft);
    }


    public void ShowRealPos(Vector3 pos, string content, bool isLeft)
    {
        label.transform.localPosition = new Vector3(isLeft ? 71 : -68, 0, 0);

        //npcLayer朝向
        npcLayerObj.transform.localScale = new Vector3(isLeft ? 1 : -1, 1, 1);

        label.text = content;

        //宽长比在1.23 － 1.43 区间，
        if (aspectRatio > 1.23f && aspectRatio < 1.43f)
        {
            tipDialog.position = pos;
            tipDialog.transform.localScale = UnityEngine.Vector3.one * 0.8f;
        }
        else
        {
            tipDialog.position = pos;
            tipDialog.transform.localScale = UnityEngine.Vector3.one;
        }

        // The slide starts 800 units to the left for a left dialog and to the right otherwise,
        // keeping the target's y and z.
        float pos_x = isLeft ? -800 : 800;
        tp.from = new Vector3(pos_x, tp.to.y, tp.to.z);
        tp.ResetToBeginning();
        tp.PlayForward();

        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
