/*
 * Drives the right-side battle HUD. It shows a countdown, the enemy general's icon in PvP or an
 * enemy count in PvE, a dropped-box counter, a surrender button and a column of recent enemy
 * actions. Initialize wires five preplaced action slots, adds a Clock and subscribes to battle
 * messages. The battle-reading event picks the PvP or PvE view and starts the countdown; finish,
 * pause and resume messages stop, pause and resume it. Enemy card and skill messages each dequeue
 * one action into the next slot, and troop-deletion and drop messages update the counters. Dispose
 * removes every subscription and stops the clock.
 */
using UnityEngine;
using Assets.Scripts.Common.Engines;
using Assets.Scripts.model;
using Assets.Scripts.model.dynamicVo;
using Assets.Scripts.manager;
using Assets.Scripts.Common.utils;

//==========================================================================================
public class MainUIRightPvePanel : WindowControl
{
    GameObject pvpForm;
    UISprite p1_icon;
    UILabel timer_txt;
    Clock clock;
    long time;
    bool isEnd;

    UILabel label_enemyNum;
    int enemyNum = 0;

    GameObject box_icon;
    UILabel box_num;
    int boxDropNum = 0;

    MainUIRightPvpEnemyItem[] controls;
    MainUIRightPvpEnemyItem currentControl;
    int currentIndex = 0;

    GameObject waveForm;

    GameObject button_surrender;

    /// <summary>
    /// Slots wait at y=145; 45 is the vertical spacing between stacked actions.
    /// </summary>
    readonly Vector3 lastVector3 = new Vector3(0, 145);
    readonly Vector3 offesetVector3 = new Vector3(0, 45);

    CDTipEffect cdTipEffect = new CDTipEffect();
    //==========================================================================================
    public override void Initialize()
    {
        pvpForm = Find("pvpForm") as GameObject;
        p1_icon = Find("p1_icon") as UISprite;
        timer_txt = Find("timer_txt") as UILabel;
        waveForm = Find("waveForm") as GameObject;
        label_enemyNum = Find("label_enemyNum") as UILabel;
        box_icon = Find("box_icon") as GameObject;
        box_num = Find("box_num") as UILabel;

        button_surrender = Find("button_surrender") as GameObject;

        // Five fixed slots, EnemyActionItem1 to EnemyActionItem5; each one's Initialize hides it,
        // and it is parked at lastVector3 until it gets data.
        controls = new MainUIRightPvpEnemyItem[5];

        for (int i = 0; i < 5; i++)
        {
            controls[i] = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIRightPvpEnemyItem>(Find("EnemyActionItem" + (i + 1)) as GameObject, string.Empty);
            controls[i].Initialize();
            controls[i].transform.localPosition = lastVector3;
        }
        currentControl = controls[currentIndex];
        clock = gameObject.AddComponent<Clock>();
        initEventListener();
        box_num.text = "0";

        label_enemyNum.text = string.Empty;
    }

    //==========================================================================================
    void initEventListener()
    {
        Messenger.AddListener(GameEvent.READ_till_BATTLE_END.ToString(), ShowBattleInfo);
        Messenger.AddListener<int>(BattleEvent.BATTLE_FINISH.ToString(), ClearBattleInfo);

        Messenger.AddListener(BattleEvent.BATTLE_ADD_ENEMY_CARD.ToString(), OnAddEnemyCard);
        Messenger.AddListener(BattleEvent.BATTLE_ADD_ENEMRY_SKILL.ToString(), OnAddEnemySkill);

        Messenger.AddListener(ExperienceEvent.ROUND_RESULT.ToString(), OnResult);


        Messenger.AddListener(BattleEvent.BATTLE_ENEMY_DELEATE_TROOP.ToString(), OnDeleteTroop);
        Messenger.AddListener(BattleEvent.BATTLE_ONDROPNUMBER.ToString(), OnDropNumber);


        Messenger.AddListener(BattleEvent.BATTLE_PAUSE.ToString(), OnBattlePause);
        Messenger.AddListener(BattleEvent.BATTLE_RESUME.ToString(), OnBattleResume);


    }

    private void OnDeleteTroop() {
        enemyNum--;
        // Clamped so extra deletion messages never show a negative count.
        if (enemyNum < 0) {
            enemyNum = 0;
        }
        label_enemyNum.text = string.Empty + enemyNum;
    }

    private void OnDropNumber(object type, object num)
    {
        // The second argument must be a boxed int; the first is ignored.
        boxDropNum += (int)num;
        box_num.text = boxDropNum + string.Empty;
    }

    //==========================================================================================
    void ShowBattleInfo()
    {
        if (GlobalData.SceneVo.FightScript > 0)
        {
            // Integer division: a TimeLimited of 180500 gives 180, the value the countdown starts
            // from.
            time = GlobalData.SceneVo.TimeLimited / 1000;

            if (GlobalData.SceneVo.IsPvPBattle())
            {
                ShowPVPInfo();
            }
            else
            {
                ShowPVEInfo();
            }

            // PvP and PvE both use ShowPVPTimer as the tick callback.
            clock.CountDown(ShowPVPTimer, time);
        }
        else
            this.gameObject.SetActive(false);

        // The surrender button is hidden only for fight script 10012 when there is no battle
        // guide.
        button_surrender.SetActive(GlobalData.SceneVo.FightScript != 10012 || GlobalData.SceneVo.HasBattleGuide);
        // Broadcast in both branches, including when the panel has just been deactivated.
        Messenger.Broadcast(BattleEvent.SHOW_BOX_DROP_NUMBER.ToString(),box_icon.transform);
    }

    void ShowPVPInfo()
    {
        pvpForm.SetActive(true);
        waveForm.SetActive(false);
        // The enemy general's id doubles as the icon's sprite name.
        StrategosData vo = (StrategosData)DATA.GetItemInFileById("strategos", GlobalData.SceneVo.EnemyGaneralId);
        p1_icon.spriteName = vo.id.ToString();
    }

    void ShowPVEInfo()
    {
        pvpForm.SetActive(false);
        waveForm.SetActive(true);
        enemyNum = GlobalData.SceneVo.CurrentBattleData.enemies; 
        label_enemyNum.text = string.Empty + enemyNum;
    }

    void ClearBattleInfo( int result)
    {
        clock.StopCount();
    }

    void ShowPVPTimer(long val)
    {
        timer_txt.text = GameUtils.GetStringTime((int)val, 2);
        // Green above 30, red at 30 and below. The warning effect is shown when the value is
        // exactly 30, and every tick passes the value on to the effect.
        timer_txt.color = val > 30 ? Color.green : Color.red;
        if (val == 30)
        {
            cdTipEffect.Show(Vector3.zero, 1.8f);
        }
        cdTipEffect.SetCdTime(val);
    }

    void OnBattlePause()
    {
        clock.PauseCount();
    }

    void OnBattleResume()
    {
        clock.ResumeCount();
    }

    void showPVETimer( long val)
    {
        timer_txt.text = val.ToString();
    }


    void OnAddEnemySkill()
    {
        // Each message consumes at most one queued action; a null or empty queue does nothing.
        if (GlobalData.SceneVo.EnemyActionVos == null || GlobalData.SceneVo.EnemyActionVos.Count < 1)
            return;

        currentControl.SetData(GlobalData.SceneVo.EnemyActionVos.Dequeue());
        ++currentIndex;
        MainUIRightPvpEnemyItem invateControl = currentControl;
        // Slots are used in turn by currentIndex % 5. For the first four actions, the filled slot
        // slides from 145 to 145-45*(5-currentIndex): -35, 10, 55, then 100. From the fifth on,
        // the filled slot starts at 145 and all five tween down 45. The slot filled next, the
        // oldest, is snapped back to 145 when the tweens finish.
        currentControl = controls[currentIndex % 5];

        if (currentIndex > 4)
        {
            TweenPosition tween = null;
            MainUIRightPvpEnemyItem recycledControl = currentControl;
            for (int k = 0; k < 5; k++)
            {
                var nextVector3 = controls[k].transform.localPosition - offesetVector3;
                tween = TweenPosition.Begin(controls[k].gameObject, 0.2f, nextVector3);
                tween.method = UITweener.Method.BounceOut;
                tween.AddOnFinished(() => {
                    recycledControl.transform.localPosition = lastVector3;
                });
            }
        }
        else
        {
            var nextVector3 = lastVector3 - offesetVector3 * (5 - currentIndex);
            var tween = TweenPosition.Begin(invateControl.gameObject, 0.2f, nextVector3);
            tween.method = UITweener.Method.BounceIn;
        }
    }

    void OnAddEnemyCard()
    {
        // Cards and skills share one queue and one slot sequence.
        OnAddEnemySkill();
    }

    void OnResult(object arg1, object arg2)
    {
        // After a round result, Update returns at once.
        isEnd = true;
    }

    //==========================================================================================
    protected override void Update()
    {
        if (isEnd == true)
            return;

        if (GlobalData.SceneVo.FightScript == ConstGlobal.TACTORMASTER_SCRPTID)
        {
            var temp = (int)System.DateTime.Now.TimeOfDay.TotalSeconds - GlobalData.PlayerVo.StartFightTime;
        }
    }

    //==========================================================================================
    public override void Dispose()
    {
        Messenger.RemoveListener(GameEvent.READ_till_BATTLE_END.ToString(), ShowBattleInfo);
        Messenger.RemoveListener<int>(BattleEvent.BATTLE_FINISH.ToString(), ClearBattleInfo);

        Messenger.RemoveListener(BattleEvent.BATTLE_ADD_ENEMY_CARD.ToString(), OnAddEnemyCard);
        Messenger.RemoveListener(BattleEvent.BATTLE_ADD_ENEMRY_SKILL.ToString(), OnAddEnemySkill);

        Messenger.RemoveListener(ExperienceEvent.ROUND_RESULT.ToString(), OnResult);


        Messenger.RemoveListener(BattleEvent.BATTLE_ENEMY_DELEATE_TROOP.ToString(), OnDeleteTroop);
        Messenger.RemoveListener(BattleEvent.BATTLE_ONDROPNUMBER.ToString(), OnDropNumber);


        Messenger.RemoveListener(BattleEvent.BATTLE_PAUSE.ToString(), OnBattlePause);
        Messenger.RemoveListener(BattleEvent.BATTLE_RESUME.ToString(), OnBattleResume);

        clock.StopCount();
        cdTipEffect.Dispose();
    }
}
