/*
 * Controls one card in the battle hand: it plays the card's entrance animation, follows the
 * pointer while the card is pressed and, on release, either plays the card or returns it to the
 * hand. OnPress starts and ends a drag. While a card is selected, Update and LateUpdate keep it
 * under the mouse and hide its face once it leaves the hand area. The list panel drives the rest
 * of the card's life through InitBigCard, ShowBigCard, ReturePos, UpdateDepth and the gray/white
 * tint calls.
 */
using Civil.Data.Card;
using Civil.Const;
using UnityEngine;
public class MainUIButtomCard : WindowControl,ICheckOutArea
{
	private UIWidget panel;
	private UISprite BgSprite;
	private CardPrefabInfoManager card;
	public CardVO CardVO { get { return cardVO; } }
	private Civil.Data.Card.CardVO cardVO;
	private Animator animator;
	private GameObject root;
	private GameObject container;
	private TweenPosition contween;
	private Vector3 parentLocalpos;
	private bool CanUse;
	private float screenScalex;
	private float screenScaley;
	private Vector3 startPos;
	private bool isSelect;
	private bool playEnd;
	/// <summary>
	/// Only the guide card can be pressed while FightScript is 10012 or a battle guide is running;
	/// every other card is locked then.
	/// </summary>
	public bool Locked
    {
		get
        {
            return !IsGuideCard && (GlobalData.SceneVo.FightScript == 10012 || GlobalData.SceneVo.HasBattleGuide);
        }
	}
	public bool IsGuideCard;

	/// <summary>
	/// The card counts as outside the hand once its local y is above 1.1 times the parent's local y
	/// plus 50. For example, a parent at y = 100 gives a threshold of 160. A card with no parent is
	/// never outside.
	/// </summary>
	public bool CheckOutArea()
    {
		if (!transform.parent)
        {
			return false;
		}
		parentLocalpos = transform.parent.localPosition;
		if (transform.localPosition.y > parentLocalpos.y * 1.1f+50)
        {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The card needs Container and Container/CardPrefab/Sprite_Quality children and a parent
	/// transform, because none of these lookups is null-checked. Only presses on the quality sprite
	/// start a drag.
	/// </summary>
	public override void Initialize()
	{
		animator = this.GetComponent<Animator>();
		if (animator)
        {
			animator.enabled = false;
		}
		var content = this.transform.Find("Container");
		container = content.gameObject;
		contween = container.GetComponent<TweenPosition>();
		root = this.transform.Find("Container/CardPrefab").gameObject;
		panel = this.transform.GetComponent<UIWidget>();
		card = root.GetComponent<CardPrefabInfoManager>();
		BgSprite = (root.transform.Find("Sprite_Quality").GetComponent<UISprite>());
        parentLocalpos = transform.parent.localPosition;
        screenScalex = Screen.width / UITool.DefaultScreenX;
		screenScaley = Screen.height / UITool.DefaultScreenY;
        UIEventListener.Get(BgSprite.gameObject).onPress = OnPress;

	}

    bool dragRangleLimited = true;
	/// <summary>
	/// The card face is shown only while the dragged card is still inside the hand area.
	/// </summary>
	protected override void Update()
    {
		PlayCardAnimation();
		if (isSelect)
        {
			if (dragRangleLimited)
            {
				ShowBigCard(!CheckOutArea());
			}
            // A mouse-up anywhere ends the drag, because the pointer can be released away from the
            // sprite that received the press.
            if (Input.GetButtonUp("Fire1"))
            {
	            OnPress(gameObject, false);
            }
        }
	}

	public GameObject GetCardContent()
	{
		if (container == null)
        {
			return gameObject;
		}
		return container;
	}

	/// <summary>
	/// This runs in LateUpdate so the card is moved to the pointer after the frame's other updates,
	/// converting the mouse position through the UI camera.
	/// </summary>
	protected override void LateUpdate()
    {
		if (isSelect)
        {
			if (SceneManager.Instance != null && SceneManager.Instance.UICamera != null)
            {
				transform.position = SceneManager.Instance.UICamera.ScreenToWorldPoint(Input.mousePosition);
			}
		}
	}

	void OnPress(GameObject go, bool state)
    {
		// Presses are ignored when the card has no data, is locked, or another drag controller is
		// active.
		if (cardVO==null || Locked || DragAndDropManager.Instance != null && DragAndDropManager.Instance.CurrController != null && DragAndDropManager.Instance.CurrController != this)
			return;

		// A release without a prior press is dropped. The Update mouse-up and NGUI's own release
		// can both arrive, and only the first is handled.
		if (!state && !isSelect)
			return;

        isSelect = state;
		if (state)
        {
			// Raising the depth by 500 draws the dragged card above its neighbours, and the
			// release path takes the same 500 off again.
			panel.depth += 500;
			startPos = transform.localPosition;

            Messenger.Broadcast(CardEvent.SELECT_CARD.ToString(), cardVO, this);
            ApplicationGlobal.tooltip.TooltipCardInfo(cardVO);           
        }
		else
        {
			panel.depth -= 500;
            //check tooltip
            ApplicationGlobal.tooltip.CloseBattleTooltip();

            // A release more than 100 units from the start position plays the card. A shorter
            // move, for example 80 units, sends USE_CARD_REQ, which the list panel treats as a
            // cancel, and then re-sorts the hand.
            if (Vector3.Distance (transform.localPosition, startPos) > 100)
            {
                Messenger.Broadcast(CardEvent.SEND_CARD_REQ.ToString(), cardVO, this);
            }
            else
            {
                Messenger.Broadcast<int>(CardEvent.USE_CARD_REQ.ToString(), cardVO.FightCardId);
                Messenger.Broadcast(CardEvent.SORT_CARD.ToString());
                Messenger.Broadcast("clear_skill_state");
            }
		}
	}

	private void PlayCardAnimation()
    {
		if (playEnd || animator == null)
        {
			return;
		}
		AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
		// Once BigCardAnimation passes 98% of its run, the card is snapped flat to y = 0 and z =
		// 0, and the animator is destroyed so it cannot move the card again. playEnd stops this
		// check from repeating.
		if (state.IsName("BigCardAnimation") && state.normalizedTime > 0.98f)
        {
			transform.localPosition = new Vector3(transform.localPosition.x, 0, 0);
			transform.localRotation = Quaternion.Euler (Vector3.zero);
			playEnd = true;
			Destroy (animator);
            
            Messenger.Broadcast(CardEvent.SORT_CARD.ToString());
		}
	}

	public void InitBigCard(Civil.Data.Card.CardVO vo, bool showAnimator=true)
    {
		cardVO = vo;
		playEnd = !showAnimator;
		if (animator != null)
        {
			animator.enabled = showAnimator;
		}
		// Without the animation, the card jumps straight to its final half size, and the hand is
		// re-sorted immediately.
		if (!showAnimator)
        {
			this.transform.localScale = new Vector3(0.5f,0.5f,1);
			if (animator!=null)
				Destroy(animator);
            
            Messenger.Broadcast(CardEvent.SORT_CARD.ToString());
		}
		card.UpdateInfo(vo, 1, 1);
	}

    public void ReturePos()
    {
        // The finish callback sets startPos exactly, in case the 0.1 s tween ends slightly short
        // of it.
        TweenPosition tween = TweenPosition.Begin(gameObject, 0.1f, startPos);
        tween.AddOnFinished(delegate () { gameObject.transform.localPosition = startPos; });
    }

	public void ReplaceAnimation()
    {
		// Slides the card to x = 960 over 0.1 s and then destroys it.
		TweenPosition tween = TweenPosition.Begin(gameObject, 0.1f,new Vector3(960,0,0));
        tween.AddOnFinished(delegate () { Destroy(gameObject); });
	}
    
	public void ShowBigCard(bool state)
    {
		NGUITools.SetActive(root , state);
        //hide tooltip
        if (isSelect)
        {
            if (state)
            {
                ApplicationGlobal.tooltip.TooltipCardInfo(cardVO);
            }
            else
            {
                ApplicationGlobal.tooltip.CloseBattleTooltip();
            }
        }
    }

	/// <summary>
	/// Shifts every sprite and label under the card face by the same offset, so their order within
	/// the card is kept.
	/// </summary>
	public void UpdateDepth(int depth){
		UISprite[] sp = this.root.GetComponentsInChildren<UISprite> ();
		for (int i = 0; i < sp.Length; i++) {
			sp [i].depth += depth;
		}
		UILabel[] label = this.root.GetComponentsInChildren <UILabel>();
		for (int i = 0; i < label.Length; i++) {
			label [i].depth += depth;
		}
	}

	public void ChangeToGray()
    {
        // Any running container tween is cancelled first, so a gray and a white call do not fight.
        // Gray cards sink to y = 0 over 0.4 s, while white cards rise to y = 50 with an elastic
        // ease over 0.8 s.
        LeanTween.cancel(this.container.gameObject);
        var tween = LeanTween.moveLocal(container.gameObject, new Vector3(0,0,0), 0.4f);
        tween.setEase(LeanTweenType.linear);

	    changeColor(Color.gray);
	}

	public void ChangToWhite()
    {
        LeanTween.cancel(this.container.gameObject);
	    var tween = LeanTween.moveLocal(container.gameObject, new Vector3(0,50,0), 0.8f);
        tween.setEase(LeanTweenType.easeOutElastic);
        
        changeColor (Color.white);
	}

	private void changeColor(Color color){
		UISprite[] cardSprites = gameObject.GetComponentsInChildren<UISprite> ();
		for (int i = 0; i < cardSprites.Length; i++) {
			cardSprites [i].color = color;
		}
	}
}
