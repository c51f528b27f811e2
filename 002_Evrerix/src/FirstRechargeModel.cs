/*
 * Handles the first-recharge check, push and receive replies, and sends the check and receive
 * requests. Init must be called on the single instance to bind the three handlers to their raw
 * command keys. Each handler shows the error text for a nonzero status and stops. On success the
 * push and receive replies broadcast an event, while the check reply does nothing more.
 */
using UnityEngine;
using Config;
using Civil;
using Civil.Data.User;
using Civil.Data.Vip;
using Civil.Data.DropConfig;
using Civil.Const;
using Civil.Data.TimeC;
using Civil.Data.Activity;

public class FirstRechargeModel
{
    public static readonly FirstRechargeModel Instance = new FirstRechargeModel();

    private FirstRechargeModel()
    {

    }

	public void Init()
	{
        NetService.Add(20258201, GC_FRIST_RECHARGE_CHECK);

        NetService.Add(20258202, GC_FRIST_RECHARGE_PUSH);

        NetService.Add(20258204, GC_FRIST_RECHARGE_RECEIVE);
    
    }
    
    
	private void GC_FRIST_RECHARGE_RECEIVE(System.Object val)
    {
        C2025_GC_FRIST_RECHARGE_RECEIVE msg = val as C2025_GC_FRIST_RECHARGE_RECEIVE;
        if (msg.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(msg.status));
            return;
        }

        Messenger.Broadcast(FirstRechargeEvent.FIRST_RECHARGE_RECEIVE_OK.ToString());


    }

    private void GC_FRIST_RECHARGE_PUSH(System.Object val)
    {
        C2025_GC_FRIST_RECHARGE_PUSH msg = val as C2025_GC_FRIST_RECHARGE_PUSH;
        if (msg.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(msg.status));
            return;
        }

        Messenger.Broadcast(FirstRechargeEvent.FIRST_RECHARGE_PUSH.ToString());

    }
    
    private void GC_FRIST_RECHARGE_CHECK(System.Object val)
    {
        C2025_GC_FRIST_RECHARGE_CHECK msg = val as C2025_GC_FRIST_RECHARGE_CHECK;
        if (msg.status != 0)
        {

            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(msg.status));
            return;
        }
        
    }


  
    public void CG_FRIST_RECHARGE_CHECK()
    {
        NetService.Send(new C2025_CG_FRIST_RECHARGE_CHECK_8200());
    }

    public void CG_FRIST_RECHARGE_RECEIVE()
    {
        NetService.Send(new C2025_CG_FRIST_RECHARGE_RECEIVE_8203());
    }

}
