
/// <summary>
/// The cruciata's requests and answers: its zones and forts fill CruciataVO and tell the window (CruciataUpdated,
/// RewardSuccess); a sweep's runs fill the sweep the result window shows (SweepResult). Init registers the answers once,
/// from GameMain.
/// </summary>
public class CruciataModel
{
    /// <summary>
    /// Made on the first read of Instance; all callers then share this one object and its isRequest
    /// flag.
    /// </summary>
    private static CruciataModel instance;

    public static CruciataModel Instance
    {
        get { return instance ?? (instance = new CruciataModel()); }
    }

    /// <summary>Whether a request of this model waits for its answer.</summary>
    public bool isRequest;

    public void Init()
    {
        // Each handler casts the message to its own answer type; where a status is checked, a
        // refusal shows its tip through ErrorInfo.Refused and leaves CruciataVO untouched.
        NetService.Add(C2019_GC_CHAOS_SYSTEM_INFO.CmdKey, m =>
        {
            // Cleared before the status check, so a refused answer still ends the wait.
            isRequest = false;
            if (ErrorInfo.Refused(((C2019_GC_CHAOS_SYSTEM_INFO)m).status))
                return;
            GlobalData.CruciataVO.SetCruciataData((C2019_GC_CHAOS_SYSTEM_INFO)m);
            Messenger.Broadcast(CruciataEvent.CruciataUpdated.ToString());
        });
        NetService.Add(C2019_GC_FINISH_DUN.CmdKey, m =>
        {
            // There is no status check here: the stars always reach CruciataVO and the window is
            // told.
            GlobalData.CruciataVO.SetFortDataStar((C2019_GC_FINISH_DUN)m);
            Messenger.Broadcast(CruciataEvent.CruciataUpdated.ToString());
        });
        NetService.Add(C2019_GC_CHAOS_CHEST.CmdKey, m =>
        {
            C2019_GC_CHAOS_CHEST msg = (C2019_GC_CHAOS_CHEST)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            GlobalData.CruciataVO.GetReward(msg);
            // RewardId is set after GetReward and before RewardSuccess, so listeners read the
            // section this chest belongs to.
            GlobalData.CruciataVO.RewardId = msg.section_id;
            Messenger.Broadcast(CruciataEvent.RewardSuccess.ToString());
        });
        NetService.Add(C2019_GC_SWEEP.CmdKey, m =>
        {
            // Only the fight count changes; no event is broadcast for this answer.
            if (!ErrorInfo.Refused(((C2019_GC_SWEEP)m).status))
                GlobalData.CruciataVO.SetFightCount((C2019_GC_SWEEP)m);
        });
        NetService.Add(C2019_GC_UPDATE_SWEEP.CmdKey, m =>
        {
            C2019_GC_UPDATE_SWEEP msg = (C2019_GC_UPDATE_SWEEP)m;
            if (ErrorInfo.Refused(msg.status))
                return;
            // Runs are stored under the fort selected now, so selectFortId must still name the
            // swept fort; SweepResult carries the run count, so a list of 5 runs sends 5.
            CitySystemDataModel.UpdateSweep(GlobalData.CruciataVO.selectFortId, msg.sweepList);
            Messenger.Broadcast<int>(CruciataEvent.SweepResult.ToString(), msg.sweepList.Length);
        });
    }


    public void CG_CHAOS_CHEST(int section_id)
    {
        NetService.Send(new C2019_CG_CHAOS_CHEST_1016 { section_id = section_id });
    }

    public void CG_REQUEST_FIGHT(int chaos_id)
    {
        NetService.Send(new C2019_CG_REQUEST_FIGHT_1003 { chaos_id = chaos_id });
    }

    public void CG_SWEEP(int chaos_id, int times)
    {
        NetService.Send(new C2019_CG_SWEEP_1008 { chaos_id = chaos_id, times = (short)times });
    }

    public void CG_SYSTEM_INFO()
    {
        NetService.Send(new C2019_CG_SYSTEM_INFO_1001());
    }
}
