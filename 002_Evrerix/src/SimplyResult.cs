/*
 * Shows the end-of-battle result window. Start subscribes to the result and guide-done messages
 * and hides the window. A result opens it at once, or a win during a battle guide is held until
 * the guide action ends. battleResult picks win, draw or loss visuals from the result and
 * FightType and lays out the reward slots. Buttons and background clicks return to the big map
 * behind a one-shot click flag and a one-second lock. BattleAgainOnceWaitTask outlives the scene
 * change to set up a repeat fight.
 */
using UnityEngine;
using System.Collections;
using Civil.Data.Warrior;
using System.Collections.Generic;
using System.Linq;
using Config;
using Civil.Data;

public class SimplyResult : WindowControl
{
    private const int BATTLE_LOSE_GUIDE = 9001;                                //战斗战败引导

    private const float ITME_Y = -195.0f;
    private const float REWARD_X = -37.0f;

    [HideInInspector]
    public UILabel ExpText = null;
    [HideInInspector]
    public UILabel GoldText = null;

    [HideInInspector]
    public UILabel Label_total = null;
    [HideInInspector]
    public UILabel Labe_gongXunBi = null;
    [HideInInspector]
    public UISprite Sprite_total = null;

    [HideInInspector]
    public GameObject Root = null;
    /// <summary>
    /// Slots in order Exp, Gold, Junxian, GongXunBi; showReward turns on the first n, so Junxian
    /// shows only with a count of 3 and GongXunBi only with 4.
    /// </summary>
    protected GameObject[] rewards = new GameObject[4];
    private float[] posItem2 = new float[] { 186.0f, 427.0f };
    Transform tipGo;
    int warType;

    GameObject bg;
    protected GameObject reward;

    private Transform effectParent;
    protected GameObject winEffect, winEffect_1, lostEffect, jiesuanEffect,tieEffect; //胜利失败的特效

    private TweenScale tweenScale;

    private string effectUrl;

    /// <summary>
    /// battleResult stamps this with Time.time; for lockSceenTime seconds after it,
    /// IsLockSceenClick is true and the leave handlers ignore clicks.
    /// </summary>
    protected float showWidonwsTime = 0.0f;
    protected float lockSceenTime = 1.0f;

    /// <summary>
    ///  战斗结果 栏
    /// </summary>

    private Transform winLayer;
    private Transform loseLayer;

    private GameObject reward_Layer2; //奖励

    private GameObject star;
    private GameObject[] layer_star_lines;
    private GameObject[] stars;    //星星
    private GameObject lose_layer_button_1, lose_layer_button_2; //失败按钮

    private GameObject itemReward;//可能掉落

    private GameObject itemReward2;

    private GameObject battleAgainOnce; //一键挑战

    private UILabel Label_Back; //点击屏幕继续

	/// <summary>
	/// Set by the first accepted leave or retry click; once true, later clicks on those handlers
	/// return early, so the scene change and Close run once.
	/// </summary>
	private bool isClick = false; //防止重复点击

	/// <summary>
	/// isGuid and battleReulst hold a win that arrived during a battle guide until guidFinish shows
	/// it.
	/// </summary>
	private bool isGuid;

	private int battleReulst;//战斗结果

    public int FightType;//战斗类型

    private GameObject Layer_guize;
    private GameObject Layer_diaoluo;
    private bool isWin;
    /// <summary>
    /// While true after a win, the first background click switches from the rating view to the drop
    /// view instead of leaving.
    /// </summary>
    private bool isshow_pingfen=true;



    protected override void Awake()
    {
        base.Awake();
		// Taking the next unused depth draws this window above panels already open.
		UIPanel panel = transform.GetComponent<UIPanel>();
		if (panel != null){
			panel.depth = UIPanel.nextUnusedDepth;
    	}
        bg = transform.FindChild("bg").gameObject;
        // All five result effects are created under bg once here; battleResult switches them all
        // off and turns on the one for the outcome.
        winEffect = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_win", bg);
        winEffect_1 = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_win_1", bg);
        lostEffect = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_shibai", bg);
        jiesuanEffect = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_jiesuan", bg);
        tieEffect = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_pingju", bg);

		winEffect.SetActive(true);
        winEffect_1.SetActive(false);
		lostEffect.SetActive (false);
        jiesuanEffect.SetActive(false);
        tieEffect.SetActive(false);

        effectParent = transform.FindChild("ResultGo/EffectContainer");
        Root = transform.FindChild("ResultGo/EffectRoot").gameObject;

        // OnFinsh runs when the ResultGo scale tween ends, and that is where the loss guide is
        // offered.
        tweenScale = transform.FindChild("ResultGo").GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.SetOnFinished(OnFinsh);
        }

        ExpText = transform.FindChild("ResultGo/Reward/Exp/Label_ExpTip").GetComponent<UILabel>();
        GoldText = transform.FindChild("ResultGo/Reward/Gold/Label_GoldTip").GetComponent<UILabel>();
        Label_total = transform.FindChild("ResultGo/Reward/Junxian/Label_RankTip").GetComponent<UILabel>();
        Labe_gongXunBi = transform.FindChild("ResultGo/Reward/GongXunBi/Label_RankTip").GetComponent<UILabel>();
        Sprite_total = transform.FindChild("ResultGo/Reward/Junxian/Sprite_Rank").GetComponent<UISprite>();

		Label_Back = transform.FindChild ("ResultGo/Label_Back").GetComponent<UILabel> ();
		Label_Back.text = LS.Str ("result_labelback");

        tipGo = transform.FindChild("ResultGo/Sprite_Back");

        /// <summary>
        ///  胜利的处理
        /// </summary>
        winLayer = transform.FindChild("ResultGo/Win_Layer");
		reward_Layer2 = transform.FindChild ("ResultGo/Win_Layer/Layer_guize").gameObject;

		star = transform.FindChild("ResultGo/Star").gameObject;
		layer_star_lines = new GameObject[3];
		// Lines sit under Star1..Star3 and are indexed 0..2, while the sprites are
		// Sprite_Star0..Sprite_Star2; showStar lights line num - 1 after num stars.
		for (int i = 0;i < layer_star_lines.Length;i ++){
			layer_star_lines[i] = transform.FindChild("ResultGo/Win_Layer/Layer_guize/Star" + (i + 1) + "/BgLine").gameObject;
			layer_star_lines[i].SetActive(false);
		}

		stars = new GameObject[3];
		for (int i = 0; i < stars.Length; i++)
        {
			stars[i] = transform.FindChild("ResultGo/Star/Sprite_Star" + i).gameObject;
            stars[i].SetActive(false);
        }

        /// <summary>
        ///  失败的处理
        /// </summary>

        loseLayer = transform.FindChild("ResultGo/Lose_Layer");
		UILabel lose_layer_Label = transform.FindChild("ResultGo/Lose_Layer/Label").GetComponent<UILabel>();
		lose_layer_Label.text = LS.Str ("result_losetext");

		lose_layer_button_1 = transform.FindChild("ResultGo/Lose_Layer/Button_1").gameObject;
		lose_layer_button_2 = transform.FindChild("ResultGo/Lose_Layer/Button_2").gameObject;

		UILabel lose_1 = lose_layer_button_1.transform.FindChild("Label").GetComponent<UILabel>();
		lose_1.text = LS.Str ("result_losebtn1");

		UILabel lose_2 = lose_layer_button_2.transform.FindChild("Label").GetComponent<UILabel>();
		lose_2.text = LS.Str ("result_losebtn2");

		reward = transform.FindChild("ResultGo/Reward").gameObject;
		rewards[0] = transform.FindChild("ResultGo/Reward/Exp").gameObject;
		rewards[1] = transform.FindChild("ResultGo/Reward/Gold").gameObject;
		rewards[2] = transform.FindChild("ResultGo/Reward/Junxian").gameObject;
		rewards[3] = transform.FindChild("ResultGo/Reward/GongXunBi").gameObject;
		// Only Exp and Gold start visible; a three-slot layout turns Junxian on.
		rewards[2].SetActive(false);
		rewards[3].SetActive(false);

		/// <summary>
		///  一键挑战
		/// </summary>
		battleAgainOnce = transform.FindChild("ResultGo/Battle_Again_Once").gameObject;
		battleAgainOnce.SetActive (false);

		UILabel Label_BagainOnce = battleAgainOnce.transform.FindChild("Label").GetComponent<UILabel>();
		Label_BagainOnce.text = LS.Str ("result_battleagain");

		UIEventListener.Get (battleAgainOnce).onClick = onBattleAgainOnce;

        UIEventListener.Get(lose_layer_button_1.gameObject).onClick += onButton1;
        UIEventListener.Get(lose_layer_button_2.gameObject).onClick += onButton2;
        UIEventListener.Get(bg).onClick = closeForm;

        Layer_guize = transform.Find("ResultGo/Win_Layer/Layer_guize").gameObject;
        Layer_diaoluo = transform.Find("ResultGo/Win_Layer/Layer_diaoluo").gameObject;
        itemReward = transform.Find("Reward").gameObject;
        itemReward2 = transform.Find("Reward2").gameObject;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        // Hides the "click to continue" label while clicks are locked after opening.
        Label_Back.gameObject.SetActive(!IsLockSceenClick());
    }

    void OnFinsh()
    {
        // Only a loss offers the guide, once the opening scale tween ends.
        if (!isWin)
        {
            VerifyGuide();  //失败后引导
        }
       
    }

    protected override void Start()
    {
        initEventListener();
        // The window starts hidden; with listeners already added, a RESULT message reactivates it
        // through battleResult.
        gameObject.SetActive(false);
    }

    public override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener<int>(BattleEvent.RESULT.ToString(), ShowResoultWindow);
        Messenger.RemoveListener<int>("guide_action_done", guidFinish);
        ExpText = GoldText = null;
    }
    //监听事件
    protected virtual void initEventListener()
    {
        Messenger.AddListener<int>(BattleEvent.RESULT.ToString(), ShowResoultWindow);
        Messenger.AddListener<int>("guide_action_done", guidFinish);
    }

    public void ShowStarByNum(int num)
    {
        // Values outside 0..3 are dropped; 0 passes this check, but showStar then shows nothing.
        if (num < 0 || num > 3)
        {
            return;
        }
        StartCoroutine(showStar(num));
    }

    IEnumerator showStar(int num)
    {
        yield return new WaitForSeconds(0.2f);
        // Example: num 2 waits 0.2 s, shows and scales star 0, waits 0.2 s, shows star 1, waits
        // again, then lights line index 1 under Star2.
        if (num > 0 && num < 4)
        {
            for (int i = 0; i < num; i++)
            {
                stars[i].SetActive(true);
                stars[i].GetComponent<TweenScale>().PlayForward();
                yield return new WaitForSeconds(0.2f);
            }

            layer_star_lines[num - 1].SetActive(true);
        }

    }

	/// <summary>
	/// 显示战斗结果
	/// </summary>
	/// <param name="result">战斗结果</param>
	private void ShowResoultWindow(int result){
		// A win during a battle guide is deferred: the result is stored and the window stays
		// hidden until guide_action_done. Draws, losses and wins outside the guide show at once.
		if(result == GlobalData.PlayerVo.camp && GlobalData.SceneVo.isBattleGuid){  //战斗引导
			isGuid = true;
			battleReulst = result;
			return;
		}
        battleResult (result);
    }

	private void guidFinish(int actionIndex){
        // The global guide flag is cleared on every guide_action_done, even with nothing pending;
        // the window opens only if a result was deferred.
        GlobalData.SceneVo.isBattleGuid = false;
        if (!isGuid) {
			return;
		}
        isGuid = false;
        battleResult (battleReulst);
    }

    protected virtual void battleResult(int result)
    {
        // Starts the one-second click lock.
        showWidonwsTime = Time.time;

        AudioPlayer.instance.PlayAudio(AudioEnum.Audio_Settle_Accounts_Windows);
        gameObject.SetActive(true);
		winEffect.SetActive(false);
        winEffect_1.SetActive(false);
        jiesuanEffect.SetActive(false);
        tieEffect.SetActive(false);
        lostEffect.SetActive(false);
		star.SetActive(false);
        itemReward.SetActive(false);
        itemReward2.SetActive(false);
        reward.SetActive(true);
        ExpText.text = GlobalData.OutputDataMng.OutputTotal.Exp.ToString();
        GoldText.text = GlobalData.OutputDataMng.OutputTotal.Gold.ToString();

       

        Vector3 effectPos = Vector3.zero;
        // A result equal to the player's camp is a win; otherwise 0 is a draw and any other value
        // a loss.
        bool win = result == GlobalData.PlayerVo.camp;
        isWin = win;

        if (win)
        {
			effectPos = new Vector3 (7.0f, -320.0f, 0.0f);
            AudioPlayer.instance.PlayAudio(AudioEnum.Audio_Success_Battle);

            // These fight types, and 10015 below with jiesuanEffect, skip the star rating and show
            // the drop view directly, so isshow_pingfen is false and the first background click
            // leaves.
            if (FightType == 10001  || FightType == 10010|| FightType == 10002 ||FightType==10009|| FightType == 10011 ||FightType == 10014 ||FightType ==10016 ||FightType== 10018 ||FightType== 10019)
            {
               
                winEffect_1.SetActive(true);
                reward_Layer2.SetActive(false);
                Layer_diaoluo.SetActive(true);

                isshow_pingfen = false;
                itemReward.SetActive(true);
                itemReward2.SetActive(true);


			} 
            else if (FightType == 10015)
            {
                jiesuanEffect.SetActive(true);

                reward_Layer2.SetActive(false);
                Layer_diaoluo.SetActive(true);

                isshow_pingfen = false;
                itemReward.SetActive(true);
                itemReward2.SetActive(true);

            }
            else
            {
                // Other wins show the star rating first; isshow_pingfen stays true, so the first
                // background click swaps to the drop view.
                winEffect.SetActive(true);

                reward_Layer2.SetActive(true);
                star.SetActive(true);
                Layer_guize.SetActive(true);
                Layer_diaoluo.SetActive(false);
                isshow_pingfen = true;
            }
        }
        else if(result == 0)
        {
			effectPos = new Vector3 (7.0f, -320.0f, 0.0f);
            tieEffect.SetActive(true);
        }
        else
        {
            effectPos = new Vector3(7.0f, -320.0f, 0.0f);
            AudioPlayer.instance.PlayAudio(AudioEnum.Audio_Fail_Battle);

            // On a loss, only fight types 10001 and 10010 keep the reward panel; the others hide
            // it.
            if (FightType == 10001 || FightType == 10010)
            {
                lostEffect.SetActive(true);
                reward.SetActive(true);
            }
            else
            {
                lostEffect.SetActive(true);
                reward.SetActive(false);
            }

            
        }

        // A draw counts as not a win here, so it shows the lose layer and its buttons.
        winLayer.gameObject.SetActive(win);
        loseLayer.gameObject.SetActive(!win);

		// The retry button appears only after a draw or loss, and only for types IsHasBattleAgain
		// accepts.
		battleAgainOnce.SetActive (!win && IsHasBattleAgain ());

        resultBytWarType(win, result);

    }

    /// <summary>
    /// 验证引导
    /// </summary>
    private void VerifyGuide()
    {
        if (GlobalData.GuideNewData.XmlData == null)
        {
            return;
        }
        if (HasGuide(BATTLE_LOSE_GUIDE) && GlobalData.GuideNewData.XmlData.ContainsKey(BATTLE_LOSE_GUIDE))
        {
            GuideNewXmlData data = GlobalData.GuideNewData.XmlData[BATTLE_LOSE_GUIDE];
            // A guideRects of "200_80" gives a 200 by 80 highlight; fewer than two parts keeps 140
            // by 140, and a non-numeric part makes int.Parse throw.
            string[] sizeStr = data.guideRects.Split('_');
            Vector2 size = new Vector2(140.0f, 140.0f);
            if (sizeStr.Length >= 2)
            {
                size = new Vector2(int.Parse(sizeStr[0]), int.Parse(sizeStr[1]));
            }
            // The highlight sits on the second lose button, whose handler finishes this guide.
            ShowGuide(lose_layer_button_2.transform.position, size, LS.StrWithCharp(data.guideText), true);
            if (data.guideAudio > 0)
            {
                AudioManager.Play(data.guideAudio.ToString());
            }
        }
    }

    /// <summary>
    /// 是否拥有引导
    /// </summary>
    /// <param name="guidId">指定引导ID</param>
    /// <returns>true表示拥有该引导</returns>
    private bool HasGuide(int guidId)
    {
        // Only the lose guide id qualifies, and only when the city under key 6 exists and is
        // passed and the step is not finished yet.
        if (guidId == BATTLE_LOSE_GUIDE && GlobalData.CitySystemVo.CityDictionary != null && GlobalData.CitySystemVo.CityDictionary.ContainsKey(6) && GlobalData.CitySystemVo.CityDictionary[6].IsPassed)
        {
            return !GlobalData.GuideNewData.IsFinishStep(guidId);
        }
        return false;
    }

    private void FinishGuide(int guidId)
    {
        GlobalData.GuideNewData.SendFinishGuide(guidId);
    }

    private void ShowGuide(Vector3 pos, Vector2 size, string content, bool isLeft)
    {
        if (SceneManager.Instance != null)
        {
            SceneManager.Instance.warInstance.battleGuidePanel.ShowSelectRectEffect(pos, size, content, isLeft);
        }
    }

    private void HidGuide()
    {
        if (SceneManager.Instance != null)
        {
            SceneManager.Instance.warInstance.battleGuidePanel.HidAllEffect();
        }
    }

	void onBattleAgainOnce(GameObject obj){
		// Retry skips the click lock but sets isClick, closes the window and hands off to a new
		// BattleAgainOnceWaitTask that acts 0.5 s later.
		if (isClick) {
			return;
		}
		isClick = true;
		Close ();
		GameObject go = new GameObject ();
		BattleAgainOnceWaitTask battleWatiTask = go.AddComponent<BattleAgainOnceWaitTask> ();
		battleWatiTask.WaitTask (0.5f,FightType);
	}

	bool IsHasBattleAgain(){
		return BattleAgainOnceWaitTask.IsHasBattleAgain (FightType);
	}

    void onButton1(GameObject obj)
    {
		AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        // The open-function check runs before the click guard, so the tooltip appears even during
        // the lock or after another button was used.
        bool bCanOpen = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.TianXiaShi);               
        if (!bCanOpen)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.StrWithCharp("jiangjunfu_kaifangtishi"));
            return;
        }
        if (isClick || IsLockSceenClick())
        {
            return;
        }

        isClick = true;
        // LastSceneWindow is set before entering the big map: StrategosPanel here, CardPanel in
        // onButton2.
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.StrategosPanel;
        GameController.Instance.EnterScene(SceneDefinition.sdBigMap);

        Close();
    }

    void onButton2(GameObject obj)
    {
		AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        if (isClick || IsLockSceenClick())
        {
            return;
        }

        isClick = true;
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.CardPanel;
        // If the lose guide is still pending, its highlight is hidden and the step is reported
        // finished before leaving.
        if (HasGuide(BATTLE_LOSE_GUIDE))
        {
            HidGuide();
            FinishGuide(BATTLE_LOSE_GUIDE);
        }
        GameController.Instance.EnterScene(SceneDefinition.sdBigMap);

        Close();
    }

    void resultBytWarType(bool result, int resultType)
    {

        int maxItemLenth;
        int realMaxRewards;
        int displayType = FightType;
        // Fight type 10001 gets three reward slots (Exp, Gold, Junxian); every other type gets
        // two. warType is recorded only after a win.
        if (displayType == 10001 || displayType == 10002)
        {
            maxItemLenth = posItem2.Count();
            if (displayType == 10001)
            {
                realMaxRewards = 3;
            }
            else
            {
                realMaxRewards = 2;
            }
        }
        else
        {
            maxItemLenth = posItem2.Count();
            realMaxRewards = 2;
        }
        showReward(realMaxRewards);
		if (result) {
			warType = displayType;				
		} 
    }
    protected void showReward(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject go = rewards[i];
            go.SetActive(true);
            go.transform.localPosition = GetRewardPos(i, count);
        }
    }
    // 调整奖励施放的X位置
    protected Vector3 GetRewardPos(int curIndex, int maxPosNum)
    {
        float xInteval = 200.0f;
        // Centres the slots 200 apart: 2 slots begin at -100, giving x -100 and 100; 3 slots give
        // -200, 0 and 200. y is always -83.
        float begin_posx = -1 * maxPosNum * xInteval / 2 + xInteval / 2;

        Vector3 pos = new Vector3(xInteval * curIndex + begin_posx, -195 + 112, 0.0f);

        return pos;

    }

    protected virtual void closeForm(GameObject obj)
    {
        // The first click after a rated win only swaps the rating layer for the drop layer and
        // returns, with no sound and no lock check; later clicks leave for the big map.
        if (isWin && isshow_pingfen)//评分
        {
            Layer_guize.SetActive(false);
            Layer_diaoluo.SetActive(true);
            itemReward.SetActive(true);
            itemReward2.SetActive(true);
            isshow_pingfen = false;
            return ;
        }
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        if (isClick || IsLockSceenClick())
        {
            return;
        }

        isClick = true;
        GameController.Instance.EnterScene(SceneDefinition.sdBigMap);

        Close();
    }

    protected virtual void Close()
    {
        // Closing is done by broadcasting WC_CLOSE, not by hiding this object.
        Messenger.Broadcast(GameEvent.WC_CLOSE.ToString());
    }

    protected bool IsLockSceenClick()
    {
        // Example: opened at Time.time 10.0, clicks up to and including 11.0 are locked.
        if (Time.time <= showWidonwsTime + lockSceenTime)
        {
            return true;
        }
        return false;
    }


}

/// <summary>
/// 处理UI战斗结束，等待
/// </summary>
class BattleAgainOnceWaitTask : MonoBehaviour
{

	//战斗类型
	private int battleType;
     
    /// <summary>
    /// Only types 10003 and 10009 offer a retry, and these are exactly the two cases sendMsg
    /// handles.
    /// </summary>
    public static bool IsHasBattleAgain(int battleType)
    {
        switch (battleType)
        {
            case 10003:
            case 10009:
                return true;
        }
        return false;
    }

	void Awake(){
		// Kept through the scene load so the delayed sendMsg and its own destroy still run after
		// the big map is entered.
		DontDestroyOnLoad (this.gameObject);
	}

	public void WaitTask(float delay,int battleType) {
		this.battleType = battleType;
		// Invoke finds sendMsg by name, so renaming that method breaks the call without a compile
		// error.
		Invoke ("sendMsg", delay);
	}

    void sendMsg()
    {
		// Both cases enter the big map, broadcast WC_CLOSE, store a StartFightFun callback and a
		// battle type, broadcast RESULT_FAIL and set the lineup panel as LastSceneWindow. They
		// differ only in callback and BattleType, and any other type just falls to the destroy.
		switch (battleType) {
			//鏖战剿匪
            case 10009:
                GameController.Instance.EnterScene(SceneDefinition.sdBigMap);
                Messenger.Broadcast(GameEvent.WC_CLOSE.ToString());
                GlobalData.StartFightFun = FightAgain;
                GameCommonValue.Battle = BattleType.zhouYuAttack;
                Messenger.Broadcast(CitySystemModuleEvent.RESULT_FAIL.ToString());
                ApplicationGlobal.gameController.LastSceneWindow = WindowResId.BattleLineupPanel;
			break;
            //镇压贼军
            case 10003:
                GameController.Instance.EnterScene(SceneDefinition.sdBigMap);
                Messenger.Broadcast(GameEvent.WC_CLOSE.ToString());
                GlobalData.StartFightFun = fightCallFun;
                GameCommonValue.Battle = BattleType.guanYuAttack;
                Messenger.Broadcast(CitySystemModuleEvent.RESULT_FAIL.ToString());
                ApplicationGlobal.gameController.LastSceneWindow = WindowResId.BattleLineupPanel;
                break;
        }
        // The helper object removes itself 0.1 s after acting.
        Destroy(this.gameObject, 0.1f);
    }
    /// <summary>
    /// 镇压贼军 /ZY_020F(攻打城池)
    /// </summary>
    private void FightAgain()
    {
        // Requests the current dungeon again by its base data id; this is the callback stored for
        // type 10009.
        CitySystemDataModel.Instance.CG_CITY_DUNGEON(GlobalData.CitySystemVo.CurrentDungeon.BaseData.id);
    }

    /// <summary>
    /// 战斗 /ZY_020F(攻打城池)
    /// </summary>
    public void Fight(bool b=true)
    {
        // true stores fightCallFun and opens the lineup panel instead of fighting now; false sends
        // the fight request for the selected fort at once.
        if (b)
        {
            GlobalData.StartFightFun = fightCallFun;
            GameCommonValue.Battle = BattleType.guanYuAttack;
            WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, null, false);
        }
        else
            CruciataModel.Instance.CG_REQUEST_FIGHT(GlobalData.CruciataVO.selectFortId);
    }

    private void fightCallFun()
    {
        // Callback for type 10003 and for Fight(true); requests a fight on the currently selected
        // fort.
        CruciataModel.Instance.CG_REQUEST_FIGHT(GlobalData.CruciataVO.selectFortId);
    }
}
