/*
 * Base MonoBehaviour for a guide step that works through a JSON list of actions. Run reads a
 * config with "timer" and "data", resets the cursor and, after a short timer, calls RunNextAction.
 * RunNextAction hands each entry in turn to the subclass's RunCurAction until the list is used up.
 * OnDone then removes listeners and reports OnStepFinish with the guide id, either at once or
 * after the timer. The visual helpers, such as track effects, masks and dialogs, are delegates
 * bound in OnStart to the BattleGuidePanel on the same GameObject.
 */
using SimpleJson;
using UnityEngine;

    public abstract class BasicAction : MonoBehaviour
    {
        public delegate Vector3 WorldToScreenPointDelegate(Vector3 pos);
        public delegate TipDialogGuide ShowTipDialogGuideDelegate(Vector2 pos,string content ,bool isLeft);
        public delegate void PlayTrackEffectDelegate(Vector3 start, Vector3 end, Vector2 size, bool loop=true);
        public delegate void StopTrackEffectDelegate();
        public delegate CircleMaskEffect ShowCircleMaskEffectDelegate(Vector2 pos1, Vector2 size1, Vector2 pos2, Vector2 size2);
        public delegate SelectRectEffect ShowSelectRectEffectDeleagte(Vector3 pos, Vector2 size, string talkStr, bool isLeft);
        public delegate void GuideStepsFinishDelegate(int guidId,int stepsIndex);

        /// <summary>
        /// These are bound in OnStart and set to null in Dispose; OnStepFinish is not bound here,
        /// so the owner must assign it to hear about step completion.
        /// </summary>
        public PlayTrackEffectDelegate PlayTrackEffect;
        public StopTrackEffectDelegate StopTrackEffect;
        public ShowCircleMaskEffectDelegate ShowCircleMaskEffect;
        public ShowTipDialogGuideDelegate ShowTipDialogGuide;
        public GuideStepsFinishDelegate OnStepFinish;
        public ShowSelectRectEffectDeleagte ShowSelectRectEffect;
   
        public System.Action LockeOp;
        public System.Action UnLockeOp;
        


        

        /// <summary>
        /// Read from the step's "timer" field. When it is above zero, OnDone delays OnStepFinish by
        /// registering BroadcastMessenger with this value.
        /// </summary>
        protected int timer;


        protected TimerTask doneTimerTask;

        protected TimerTask startRuntActionTimerTase;


        protected int actionIndex;

        protected int actionCount;

        protected JsonArray actionList;

        protected JsonObject curAction;


        /// <summary>
        /// Net count of InitEventListeners calls minus RemoveEventListeners calls. A third net
        /// registration throws, and OnDone and OnDestroy only remove listeners while it is
        /// positive.
        /// </summary>
        private int logicCheck;

        private int guidId;
        private int setpIndex;
        void Start()
        {
            OnStart();
        }
        protected virtual void OnStart()
        {
            var temp = gameObject.GetComponent<BattleGuidePanel>();
            PlayTrackEffect = temp.ShowTrackEffect;
            StopTrackEffect = temp.HidAllEffect;
            ShowTipDialogGuide = temp.ShowTipDialogGuide;
            ShowCircleMaskEffect = temp.ShowCircleMaskEffect;
            ShowSelectRectEffect = temp.ShowSelectRectEffect;
            LockeOp = temp.LockeOp;
            UnLockeOp = temp.UnLockeOp;


        }

        protected void PlayAudio(int audioId)
        {
            // Ids of zero or below mean no sound, and the id is passed to AudioManager as its
            // string form.
            if (audioId > 0)
            {
                AudioManager.Play(audioId.ToString());
            }
        }

        protected virtual void InitEventListeners()
        {
            logicCheck++;
            if (logicCheck > 2)
            {
                throw new System.Exception("重复添加事件");
            }
        }
        protected virtual void RemoveEventListeners()
        {
            logicCheck--;
        }

        protected virtual void OnDone()
        {
            if (logicCheck > 0)
            {
                RemoveEventListeners();
            }

            // Cancels any earlier pending finish, so a repeated OnDone reports the step only once
            // per timer.
            TimerTaskManager.Instance.UnRegister(doneTimerTask);

            if (timer > 0)
            {
                doneTimerTask = TimerTaskManager.Instance.Register(BroadcastMessenger, timer);

            }
            else {
                if (OnStepFinish != null)
                {
                    OnStepFinish(guidId,setpIndex);
                }
            }
           


        }

        private void BroadcastMessenger()
        {
            if (OnStepFinish != null)
            {
                OnStepFinish(guidId,setpIndex);
            }
        }

        void OnDestroy()
        {
            Dispose();
            if (logicCheck > 0)
            {
                RemoveEventListeners();
            }
        }
        protected virtual void Dispose()
        {
            PlayTrackEffect = null;
            StopTrackEffect = null;
            ShowCircleMaskEffect = null;
            ShowTipDialogGuide = null;
            OnStepFinish = null;
            ShowSelectRectEffect = null;
        }

        public virtual void Run(int guideId,JsonObject jd)
        {
            // Cancels timers from a previous Run so that a restarted step cannot finish or advance
            // on stale callbacks.
            TimerTaskManager.Instance.UnRegister(this.doneTimerTask);
            TimerTaskManager.Instance.UnRegister(this.startRuntActionTimerTase);
            guidId = guideId;

            timer = int.Parse(jd["timer"].ToString());
            this.actionList = (JsonArray)jd["data"];
            // "data" must be a non-empty JsonArray, because its first entry is read before any
            // count check.
            this.curAction = (JsonObject)this.actionList[0];
            this.actionIndex = 0;
            this.actionCount = this.actionList.Count;
            
            // Listeners are registered only when none are active, so repeated Run calls do not
            // trip the duplicate check.
            if(logicCheck<=0){
                InitEventListeners();
            }

            TimerTaskManager.Instance.UnRegister(this.startRuntActionTimerTase);
            this.startRuntActionTimerTase= TimerTaskManager.Instance.Register(RunNextAction, 0.1f);
            
        }
        protected virtual void RunNextAction()
        {
            // actionIndex points at the next entry; with 3 actions, RunCurAction runs for indices
            // 0, 1 and 2, and the fourth call reaches OnDone.
            if (this.actionIndex == this.actionCount)
            {
                OnDone();
            }
            else
            {
                this.curAction = (JsonObject)this.actionList[this.actionIndex];
                this.actionIndex++;
                this.RunCurAction();
            }
        }

        protected abstract void RunCurAction();
    }
