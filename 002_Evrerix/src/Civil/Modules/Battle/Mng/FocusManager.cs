/*
 * Keeps one focused puppet, gives it a pooled highlight effect parented under it, and draws one
 * shared circular attack-range ring under a viewer object. SetFocus first releases the previous
 * focus through RemoveFocus. RemoveFocus hides the ring and returns the effect to the factory pool
 * under the puppet's force string, so effects are reused per side instead of reloaded. The
 * constructor publishes itself as Instance and subscribes to touch and death messages. Dispose
 * clears Instance and unsubscribes the same handlers.
 */
using Civil.Misc;
using UnityEngine;

namespace Civil.Modules.Battle.Mng
{
    /// <summary>
    /// 控制当前选择对象，显示特效
    /// </summary>
    public class FocusManager : IDispose
    {
        /// <summary>
        /// Pool of inactive focus effects keyed by the BelongForce string, so an effect pulled for
        /// one force was created with that force's effect name.
        /// </summary>
        iFactory factory;   // 不同用途的player，需要加载不同的特效，比如锁定和选定，Key = BelnogForce.ToString ()

        /// <summary>
        /// Set only when SetFocus gets onlyYou true, and compared by reference so re-focusing the
        /// same puppet does nothing.
        /// </summary>
        Puppet focusObj;
        /// <summary>
        /// Created lazily by the first ShowAttackRange, then reparented and reused on every later
        /// show.
        /// </summary>
        GameObject attackRangeShape;
        GameObject signObj;

        public static FocusManager Instance { get; private set; }

        public FocusManager()
        {
            Instance = this;

            factory = new iFactory();

            //对象管理层
            Messenger.AddListener("OnTouchPlayer", ShowAttackRange);
            Messenger.AddListener("UnTouchPlayer", HideAttackRange);
            Messenger.AddListener<Puppet>("player_dead", OnPlayerDead);
        }

        public override void Dispose(bool gc = false)
        {
            // Cleared first, so later readers of FocusManager.Instance get null rather than a
            // torn-down manager.
            Instance = null;
            focusObj = null;


            factory.Dispose();
            factory = null;
            Messenger.RemoveListener("OnTouchPlayer", ShowAttackRange);
            Messenger.RemoveListener("UnTouchPlayer", HideAttackRange);

            Messenger.RemoveListener<Puppet>("player_dead", OnPlayerDead);

        }

        public void SetFocus(Puppet puppet, bool onlyYou = true)
        {
           

            // Re-selecting the current focus keeps its effect and ring unchanged.
            if (puppet == focusObj) return;

            // Releases the previous focus; with null it still hides the ring. The ring radius
            // passed next is in hundredths: Sd plus body radius times 100, truncated, e.g. Sd 300
            // and radius 0.456 give 345, which ShowAttackRange turns into 3.45 units.
            RemoveFocus(focusObj);
            //显示攻击范围
            ShowAttackRange(puppet.Viewer, (int)(puppet.VO.Sd + puppet.BodyRadius() * 100));        //显示 身体半径 + 攻击范围距离 的范围            
            // A new effect is instantiated from the force-specific name only when the pool for
            // this force is empty.
            GameObject effect = factory.Pull(puppet.VO.BelongForce.ToString());
            if (effect == null)
            {
                effect = LoadEffect(getEffectName(puppet));
            }
            effect.SetActive(true);
            // Parented at the local origin so the effect follows the puppet; RemoveFocus detaches
            // it again before pooling.
            effect.transform.parent = puppet.Trans.transform;
            effect.transform.localPosition = Vector3.zero;
            // Stored on the puppet so RemoveFocus and OnPlayerDead can find the effect even when
            // onlyYou was false.
            puppet.FocusEffect = effect;

            // With onlyYou false the effect stays on the puppet but focusObj is cleared, so the
            // next SetFocus will not remove it; only an explicit RemoveFocus or the puppet's death
            // does.
            if (onlyYou)
                focusObj = puppet;
            else
                focusObj = null;

           
        }
        public void RemoveFocus(Puppet puppet)
        {

            // Hides the ring in every case, even for null or a puppet that is not the current
            // focus.
            HideAttackRange();
            if (puppet != null && puppet.FocusEffect != null)
            {


                GameObject effect = puppet.FocusEffect;
                effect.transform.parent = null;
                // Pushed under the same force key that SetFocus pulls with, keeping pooled effects
                // matched to their force.
                factory.Push(puppet.VO.BelongForce.ToString(), effect);
                effect.SetActive(false);
            }
            if (focusObj == puppet)
                focusObj = null;
            if(puppet != null) puppet.FocusEffect = null;
		}


        string getEffectName(Puppet puppet)
        {
            // Enemy-force puppets get one effect; every other force gets the other.
            if (puppet.VO.BelongForce.Equals(Const.Force.Enemy))
                return "100000_21";
            else
                return "100000_11";
        }

        //怪物死亡
        void OnPlayerDead(Puppet player)
        {
            // Returns a dead puppet's effect to the pool whether or not it is the current focus.
            RemoveFocus(player);
        }
        #region 攻击范围
        /// <summary>
        /// Arguments are untyped: go must be a GameObject and range a boxed int in hundredths of a
        /// unit, or the casts throw.
        /// </summary>
        void ShowAttackRange(object go, object range)
        {
            if (attackRangeShape == null)
            {
                attackRangeShape = LoadEffect("gongjifanwei");
            }
            attackRangeShape.SetActive(true);

            GameObject parent = (GameObject)go;
            attackRangeShape.transform.parent = parent.transform;
            attackRangeShape.transform.localRotation = new Quaternion();
            // Rotation is reset and the ring is lifted 0.1 above the parent's origin.
            attackRangeShape.transform.localPosition = new Vector3(0, 0.1f, 0);

            // Range 350 gives a radius of 3.5.
            float realRang = (int)range / 100f;
            LineRenderer render = attackRangeShape.GetComponent<LineRenderer>();

            BetterList<Vector3> vectorList = new BetterList<Vector3>();

            // Samples the circle every 0.1 radians in the XZ plane, about 63 points from 0 to 6.2.
            for (float theta = 0; theta < 2 * Mathf.PI; theta += 0.1f)
            {
                float x = realRang * Mathf.Cos(theta);
                float y = realRang * Mathf.Sin(theta);
                Vector3 pos = new Vector3(x, 0, y);
                vectorList.Add(pos);
            }

            // One extra vertex repeats the first point so the line closes the circle.
            render.SetVertexCount(vectorList.size + 1);

            int i = 0;
            for (i = 0; i < vectorList.size; i++)
            {
                render.SetPosition(i, vectorList[i]);
            }
            render.SetPosition(i, vectorList[0]);
        }

        void HideAttackRange()
        {
            if (attackRangeShape != null)
            {
                attackRangeShape.SetActive(false);
                // Detached so the ring does not stay under, or get destroyed with, the previous
                // parent.
                attackRangeShape.transform.parent = null;
            }
        }

        #endregion

        #region 选择焦点特效

        GameObject LoadEffect(string name)
        {
            GameObject effect = null;
            // On an instantiation exception this logs the name and returns null.
            try
            {
                effect = ResourceLoader.Instantiate(ResPath.EffectsPath + name);
            }
            catch
            {
                Debug.LogError("特效没有：" + name);
            }
            return effect;
        }
        #endregion

    }
}
