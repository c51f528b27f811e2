/*
 * Guide step that points at one troop on the battlefield and waits for the player to click it.
 * RunCurAction reads the troop, side, frame size, text, audio and tip side from the step, finds a
 * living matching puppet, shows a select frame over it and registers a click hook through
 * OpController; clicking that troop advances. If no troop matches, the step is skipped.
 */
using Civil.Const;
using SimpleJson;
using UnityEngine;
public class SelectTroopAction : BasicAction {
    private int troopId;
    private SelectRectEffect selectEffect;
    public SelectTroopAction() {
    }
    //<summary>
    //执行当前行为
    //</summary>
    protected override void RunCurAction() {
        //获取武将ID
        int id = int.Parse(curAction["id"].ToString());
        //获取营地
        int camp = int.Parse(curAction["camp"].ToString());
        //获取框选的宽度
        int width = int.Parse(curAction["width"].ToString());
        //获取框选的高度
        int height = int.Parse(curAction["height"].ToString());
        //框选提示内容
        string content = curAction["content"].ToString();
        //播放说话
        int audio = int.Parse(curAction["audio"].ToString());
        //框选左边出现,否则为右边
        int isLeft = int.Parse(curAction["left"].ToString());
        // The match uses the configured base id; the instance Id is stored next so the click check
        // accepts only this exact puppet.
        Puppet target = FindTroop(id, camp);
        if (null != target && SceneManager.Instance != null) {
            troopId = target.Id;
            OpController.SetNextOnClickPuppet(target, selectTroopListening);
            Vector2 size = new Vector2(width, height);
            //走战场世界坐标跟屏幕坐标的转换
            Vector3 p = SceneManager.Instance.SceneCamera.WorldToScreenPoint(target.GetPosition());
            // Moves the troop from scene-camera screen space into UI-camera world space so the
            // frame sits over it; z is zeroed to keep it on the UI plane.
            Vector3 currentSelectTroopScreenPos = SceneManager.Instance.UICamera.ScreenToWorldPoint(p);

            currentSelectTroopScreenPos.z = 0;

            selectEffect = ShowSelectRectEffect(currentSelectTroopScreenPos, size, content, isLeft == 1);

            PlayAudio(audio);
        } else {
            RunNextAction();
        }
    }
    /// <summary>
    /// Hides the frame before the base finishing logic runs.
    /// </summary>
    protected override void OnDone() {
        if (null != selectEffect) {
            selectEffect.Hid();
            selectEffect = null;
        }
        base.OnDone();
    }
    private void selectTroopListening(Puppet puppet) {
        // Clicks on other puppets are ignored and the step keeps waiting.
        if (null != puppet && troopId == puppet.Id) {
            RunNextAction();
        }
    }
    /// <summary>
    /// camp 0 matches any side, 1 only enemy, 2 only friend; dead puppets are skipped and the first
    /// match in SceneUtil.Avatar order wins.
    /// </summary>
    private Puppet FindTroop(int troopId, int camp) {
        if (null == SceneUtil.Avatar) {
            return null;
        }
        Force force;
        foreach (var puppet in SceneUtil.Avatar) {
            if (puppet.IsLive && puppet.VO.BaseId == troopId) {
                force = puppet.VO.BelongForce;
                if (0 == camp || 1 == camp && force == Force.enemy || 2 == camp && force == Force.friend) {
                    return puppet;
                }
            }
        }
        return null;
    }
}
