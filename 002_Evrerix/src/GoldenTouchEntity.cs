/*
 * Shows the golden touch offer of gold for diamonds and lets the player use it. Initialize wires
 * the use button to a model request and subscribes one handler to both the main and the use reply,
 * so each reply repaints the diamond, gold and multiplier labels, while error codes become
 * tooltips. Dispose removes the same three subscriptions, so it must be paired with an earlier
 * Initialize.
 */
using Civil.Data.GoldenTouch;
using UnityEngine;

	
	/// <summary>
	/// The golden touch window's part (GoldenTouchPanel holds it): today's offer of gold for diamonds; its use button
	/// spends it and the answer shows the next offer.
	/// </summary>
	public class GoldenTouchEntity:WindowControl
	{
		    private UILabel labelDimond;//钻石数量
            private UILabel labelGold;//金币数量
            private UILabel labelMultiple;//倍率
            public override void Initialize()
            {
                // The click only sends the request; the labels change later, when the use reply
                // arrives through SetGoldenTouch.
                UIEventListener.Get(base.Find("btnUse") as GameObject).onClick = go => GoldenTouchModel.Instance.CG_GOLDENTOUCH_USE();
                Messenger.AddListener<GoldenTouchVO>(GoldenTouchEvent.GC_GOLDENTOUCH_MAIN.ToString(), SetGoldenTouch);
                Messenger.AddListener<GoldenTouchVO>(GoldenTouchEvent.GC_GOLDENTOUCH_USE.ToString(), SetGoldenTouch);
                Messenger.AddListener<int>(GoldenTouchEvent.GC_ErroCode.ToString(), OnError);
                this.labelDimond = base.Find("lblDiamond") as UILabel;
                this.labelGold = base.Find("lblGold") as UILabel;
                this.labelMultiple = base.Find("lblMultiple") as UILabel;
                (base.Find("lblUse") as UILabel).text = LS.Str("goldentouch_use");
                (base.Find("lblConversion") as UILabel).text =LS.Str("goldentouch_exchange");
            }

            public override void Dispose()
            {
                Messenger.RemoveListener<GoldenTouchVO>(GoldenTouchEvent.GC_GOLDENTOUCH_MAIN.ToString(), SetGoldenTouch);
                Messenger.RemoveListener<GoldenTouchVO>(GoldenTouchEvent.GC_GOLDENTOUCH_USE.ToString(), SetGoldenTouch);
                Messenger.RemoveListener<int>(GoldenTouchEvent.GC_ErroCode.ToString(), OnError);
            }

            private void OnError(int status)
            {
                // The server status code is mapped to its localized text before the tooltip shows
                // it.
                ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(status));
            }

            /// <summary>
            /// 设置数据
            /// </summary>
            /// <param name="vo"></param>
            public void SetGoldenTouch(GoldenTouchVO vo)
            {
                // The sound plays on every call, for the main reply as well as for each use reply.
                AudioManager.Play(AudioEnum.Audio_Low_Goods);
                this.labelDimond.text =vo.Diamond.ToString();
                this.labelGold.text =vo.Gold.ToString();
                this.labelMultiple.text = LS.Str("file_cs_GoldenTouchEntity_0") + vo.Multiple;
                // The multiplier line shows only above 1: for Multiple 2 it reads the localized
                // prefix followed by 2, and for 1 it is hidden.
                this.labelMultiple.gameObject.SetActive(vo.Multiple>1);

            }
	}
