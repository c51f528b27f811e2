/*
 * Plays a treasure-box opening sequence and reveals the box's rewards one per click.
 * SetTreasureData picks one of four boxes by treasure type and blocks clicks. ShowBoxEffect then
 * unblocks them and simulates the first click. Each click in OnClickBox advances a 1-based index
 * and passes the matching reward to the card control (type 5) or the item control. One click past
 * the last reward updates the hint and closes the panel. The isClick flag is shared with the child
 * controls: it is set on every accepted click, and the card control clears it through
 * ResetClickStatus when its reveal animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.model;
using Civil.Data.Scene;
using UnityEngine;

public class ConquestOpenTreasurePanel : JallavanDialogBase
{
    /// <summary>
    /// Gate against overlapping clicks. It is true from SetTreasureData until ShowBoxEffect
    /// finishes, and after each accepted click until ResetClickStatus is called.
    /// </summary>
    private bool isClick = false;
    /// <summary>
    /// Count of rewards shown so far, 0 before the first; rewardList[index - 1] is the reward on
    /// display.
    /// </summary>
    private int index;
    private int treasureType;

    private GameObject spriteBg;
    private GameObject overBoxEffect;
    private GameObject fxObj;
    private GameObject cardItem;
    private GameObject item;
    private Animator fxAnimator;
    private Animator currentBoxCtl;

    /// <summary>
    /// The three lists below are filled in Initialize with four entries each, in the same order,
    /// and indexed by the treasure type cast to int.
    /// </summary>
    private List<Transform> bgEffects;
    private List<Transform> boxGameobjects;
    private List<Animator> boxControllers;
    private RewardList[] rewardList;

    public ConquestViewControl conquestViewControl;

    private ConquestTreasureCardControl cardControl;
    private ConquestTreasureItemControl itemControl;

    public ConquestOpenTreasurePanel()
    {
    }

    protected override void Initialize()
    {
        base.Initialize();

        spriteBg = Find("spriteBgObj") as GameObject;
        overBoxEffect = Find("boxOpenEffectObj") as GameObject;
        cardItem = Find("cardItemObj") as GameObject;
        item = Find("itemObj") as GameObject;

        fxObj = Find("fxAimatorobj") as GameObject;
        fxAnimator = fxObj.GetComponentInChildren<Animator>();

        bgEffects = new List<Transform>();
        bgEffects.Add((Find("box_mu") as GameObject).transform);
        bgEffects.Add((Find("box_huangjin") as GameObject).transform);
        bgEffects.Add((Find("box_shi") as GameObject).transform);
        bgEffects.Add((Find("box_zi") as GameObject).transform);

        boxGameobjects = new List<Transform>();
        boxGameobjects.Add((Find("900109") as GameObject).transform);
        boxGameobjects.Add((Find("900111") as GameObject).transform);
        boxGameobjects.Add((Find("900110") as GameObject).transform);
        boxGameobjects.Add((Find("900112") as GameObject).transform);

        boxControllers = new List<Animator>();
        boxControllers.Add((Find("animatorObj0") as GameObject).GetComponent<Animator>());
        boxControllers.Add((Find("animatorObj1") as GameObject).GetComponent<Animator>());
        boxControllers.Add((Find("animatorObj2") as GameObject).GetComponent<Animator>());
        boxControllers.Add((Find("animatorObj3") as GameObject).GetComponent<Animator>());

        // Both child controls get a back-reference to this panel so they can call
        // UpdateTreasureState and ResetClickStatus when their reveal finishes.
        cardControl = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<ConquestTreasureCardControl>(cardItem);
        cardControl.Initialize();
        cardControl.ParentCardItem(this);

        itemControl = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<ConquestTreasureItemControl>(item);
        itemControl.Initialize();
        itemControl.ParentItem(this);

        HideAll();

        UIEventListener.Get(spriteBg).onClick += OnClickBox;
    }

    /// <summary>
    /// Also called with null from ShowBoxEffect to reveal the first reward without a user click.
    /// With 3 rewards, indexes 1 to 3 show rewards and index 4 closes; with an empty list, the
    /// first call reaches index 1 &gt; 0 and closes at once.
    /// </summary>
    private void OnClickBox(GameObject go)
    {
        if (isClick || currentBoxCtl == null)
        {
            return;
        }
        isClick = true;
        // Incremented before the bounds check, so on the closing click index ends at Length + 1.
        index++;
        if (index <= rewardList.Length)
        {
            ShowReward();
        }
        else
        {
            AudioManager.Play(AudioEnum.Audio_Label_Switching);
            UpdateTreasureState();
            conquestViewControl.UpdateHint();
            isClick = false;
            overBoxEffect.SetActive(false);
            Close();
        }
    }

    private void ShowReward()
    {
        // Safe only because OnClickBox calls this solely while 1 <= index <= rewardList.Length.
        RewardList reward = rewardList[index - 1];
        if (reward == null)
        {
            return;
        }

        // Rewards before the last play the half-open box; the last plays the fully open box and,
        // after ShowBoxOverEffect's one-second delay, the glow. With 3 rewards, indexes 1 and 2
        // play "idea3" and index 3 plays "idea5".
        if (index < rewardList.Length)
        {
            AudioManager.Play(AudioEnum.Audio_Ajar_Box);
            fxAnimator.Play("Fx_boxbankai");
            currentBoxCtl.Play("idea3");
        }
        else
        {
            AudioManager.Play(AudioEnum.Audio_Open_Box);
            fxAnimator.Play("FX_boxquankai");
            currentBoxCtl.Play("idea5");
            StartCoroutine(ShowBoxOverEffect());
        }

        // Both reward views are hidden first, so only the control chosen below is visible.
        HideAllItem();

        if (reward.type == 5)
        {
            cardControl.ShowTreasureAward(reward);
        }
        else
        {
            itemControl.ShowTreasureAward(reward);
        }
    }

    public void SetTreasureData(TreasureEnum treasure, RewardList[] list)
    {
        this.gameObject.SetActive(true);
        
        // Blocks clicks during the fly-in; ShowBoxEffect clears this after two seconds.
        isClick = true;
        HideAll();

        treasureType = (int)treasure;
        rewardList = list;
        index = 0;

        // treasureType must be 0 to 3, matching the four entries built in Initialize.
        boxGameobjects[treasureType].gameObject.SetActive(true);
        currentBoxCtl = boxControllers[treasureType];

        fxAnimator.Play("FX_boxhuode");
        currentBoxCtl.Play("NullState");

        AudioManager.Play(AudioEnum.Audio_Fly_Box);
        StartCoroutine(ShowBoxEffect());
    }

    /// <summary>
    /// Waits one second before the background effect and another second before enabling clicks and
    /// revealing the first reward.
    /// </summary>
    IEnumerator ShowBoxEffect()
    {
        yield return new WaitForSeconds(1.0f);
        
        bgEffects[treasureType].gameObject.SetActive(true);

        yield return new WaitForSeconds(1.0f);

        isClick = false;

        OnClickBox(null);
    }

    IEnumerator ShowBoxOverEffect()
    {
        yield return new WaitForSeconds(1.0f);
        overBoxEffect.SetActive(true);
    }

    private void HideAll()
    {
        HideAllItem();

        // The bound 4 matches the four entries added to each list in Initialize.
        for (int i = 0; i < 4; ++i)
        {
            bgEffects[i].gameObject.SetActive(false);
            boxGameobjects[i].gameObject.SetActive(false);
        }
    }

    private void HideAllItem()
    {
        cardItem.SetActive(false);
        item.SetActive(false);
    }

    /// <summary>
    /// Called when the panel closes and by the card control after its reveal. Unless the box sits
    /// in its fully open "idea5" state on layer 0, the effect animator is reset to "New State". The
    /// early return covers calls made before any box was chosen.
    /// </summary>
    public void UpdateTreasureState()
    {
        if (currentBoxCtl == null)
        {
            return;
        }
        AnimatorStateInfo state = currentBoxCtl.GetCurrentAnimatorStateInfo(0);
        if (!state.IsName("Base Layer.idea5"))
        {
            fxAnimator.Play("New State");
        }
    }

    public void ResetClickStatus()
    {
        isClick = false;
    }

}
