/*
 * Guide step that highlights a circle on the UI with a tip box and advances on a mouse click.
 * RunCurAction reads the circle centre and size, tip position, text, audio and side, shows the
 * mask and tip and plays the audio; LateUpdate then watches for clicks while isRun is set, and
 * OnDone clears it.
 */
using SimpleJson;
using UnityEngine;
class TipDiaLogGuideAction : BasicAction {
    private bool isRun = false;
    private float lastOnclickTime = -110f;
    public TipDiaLogGuideAction() {
    }

    void LateUpdate()
    {
        if (isRun && Input.GetMouseButtonDown(0)) {
            // Clicks within 0.5 s of the last accepted one are ignored so one tap cannot skip
            // several steps; the initial -110 makes the first click always count.
            if (Time.time - lastOnclickTime > 0.5f) {
                lastOnclickTime = Time.time;
                RunNextAction();
            }
        }
    }
    public override void Run(int index, JsonObject jd) {
        isRun = true;
        base.Run(index, jd);
    }
    protected override void OnDone() {
        isRun = false;
        base.OnDone();
    }
    protected override void RunCurAction() {

        //获取框选的Y坐标,这个值在编辑器中配置的时候是跟UI的坐标对应的
        int cy = int.Parse(curAction["cy"].ToString());
        //获取框选的X坐标
        int cx = int.Parse(curAction["cx"].ToString());
        //获取框选的大小，做了一个范围两个点之间的半径，是一个圆
        int csize = int.Parse(curAction["csize"].ToString());

        //获取文本框提示的Y坐标
        int ty = int.Parse(curAction["ty"].ToString());
        //获取文本框提示的X坐标
        int tx = int.Parse(curAction["tx"].ToString());

        //获取框选提示内容
        string content = curAction["content"].ToString();

        int audio = int.Parse(curAction["audio"].ToString());
        //主角在左边副角在右边
        int isLeft = int.Parse(curAction["left"].ToString());
        Vector2 cp = (Vector2)UITool.AjustPos(new Vector2(cx, cy));
        ShowCircleMaskEffect(
             cp,
             new Vector2(csize, csize),
             Vector2.zero,//提示那个框留着，不然聚焦到出战区或者技能那里会看到两个重叠的墙（文本面板，一个框里的是框选那里的，一个是提示那里的），所以隐藏起来
             Vector2.zero
           );
        ShowTipDialogGuide((Vector2)UITool.AdaptiveScreenPos(new Vector2(tx, ty)), content, isLeft == 1);

        PlayAudio(audio);
    }
}
