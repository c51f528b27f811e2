/*
 * A clickable marker for one gang-war point on a GangWarMap. It shows a flag sprite, a one-based
 * index label, an own/other head-count badge ("Top") and a lazily created battle effect. Init
 * caches the child components once, and every public method calls it first, so callers may use the
 * marker before Awake has run. SetType must run before SetColor, because the sprite name depends
 * on the stored shape. ChangeGangId, ShowRenshu and PersonInOrOut update the owner id and the two
 * counters, and each then goes through CheckIsShowTop to decide whether the badge is visible.
 */
using UnityEngine;

public class GangWarPoint : MonoBehaviour
{
    private bool init = false;

    //图片
    protected UISprite BtnSprite_Qizi;

    //top
    protected UILabel Label_Num;

    protected GameObject top;
    private GangWarMap warMap;
    private int index;
    private int firstNum;
    private int secondNum;
    private int shape = -1;
    private UILabel indexLabel;
    private Transform bottom;
    private GameObject _effectBattle;

    /// <summary>
    /// Id of the gang holding this point; ChangeGangId treats zero or below as unowned.
    /// </summary>
    private long conquarGangid;

    /// <summary>
    /// Created on first access as a child of the flag sprite, so SetType, HideEffect or SetShining
    /// can each be what instantiates it.
    /// </summary>
    protected GameObject effectBattle
    {
        get
        {
            if (_effectBattle == null)
            {
                // Init must come first, because the effect is parented to BtnSprite_Qizi.
                Init();
                _effectBattle = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_judianfire",
                    BtnSprite_Qizi.gameObject);
            }
            return _effectBattle;
        }
    }

    private void Awake()
    {
        Init();
    }

    public bool IsBelongMyGang()
    {
        return GlobalData.GangDataMng.IsMyGang(conquarGangid);
    }

    protected void Init()
    {
        if (init) return;
        init = true;
        BtnSprite_Qizi = transform.Find("Sprite_Qizi").GetComponent<UISprite>();
        Label_Num = transform.Find("Top/Label_Num").GetComponent<UILabel>();
        top = transform.Find("Top").gameObject;


        BtnSprite_Qizi.spriteName = "Picture-gonghui-huiqi";
        indexLabel = transform.Find("bottom/Label").GetComponent<UILabel>();
        bottom = transform.Find("bottom");

        // Clicks are forwarded to the map by index, so SetWarMap and SetLocIndex need to have been
        // called before the first click.
        UIEventListener.Get(BtnSprite_Qizi.gameObject).onClick = OnItemClick;
    }

    private void OnItemClick(GameObject obj)
    {
        warMap.JudianClick(index);
    }

    public void SetLocIndex(int index)
    {
        Init();
        this.index = index;
        // The label is one-based: index 0 displays "1".
        indexLabel.text = (index + 1).ToString();
    }

    public void SetWarMap(GangWarMap map)
    {
        Init();
        warMap = map;
    }

    public void ShowRenshu(int first, int second)
    {
        Init();
        top.SetActive(true);
        Label_Num.text = string.Empty + first + "/" + second;
        this.firstNum = first;
        this.secondNum = second;
        // Even though top was just activated, CheckIsShowTop may hide it again, depending on the
        // counts and the owner.
        CheckIsShowTop();
    }

    public void HideTop()
    {
        Init();
        top.SetActive(false);
    }

    public void HideEffect()
    {
        Init();
        effectBattle.SetActive(false);
    }

    public void ShowTop()
    {
        Init();
        top.SetActive(true);
    }

    public void SetColor(int type)
    {
        Init();
        // shape stays -1 until SetType runs, so no sprite is chosen before that.
        if (shape == -1)
        {
            Debug.LogError("尚未设置形状");
            return;
        }
        // The sprite name is "icon-" plus a size part plus a colour part; for example, shape 2
        // with type 1 gives "icon-zhongjudian-hong". Any shape other than 1 or 2 takes the
        // xiaojudian part.
        string str = "icon-";
        if (shape == 1)
        {
            str += "dajudian-";
        }
        else if (shape == 2)
        {
            str += "zhongjudian-";
        }
        else
        {
            str += "xiaojudian-";
        }
        // Resetting to white first keeps a black tint from an earlier type 3 from carrying over.
        // Type 3 reuses the "lan" sprite, darkened by the tint.
        BtnSprite_Qizi.color = Color.white;
        if (type == 1)
        {
            str += "hong";
        }
        else if (type == 2)
        {
            str += "lan";
        }
        else if (type == 3)
        {
            str += "lan";
            BtnSprite_Qizi.color = Color.black;
        }

        BtnSprite_Qizi.spriteName = str;
    }

    public void SetType(int type)
    {
        Init();
        // shape is stored for any type, but only types 1 to 3 change the layout. Type 1 leaves
        // bottom where it is.
        Vector3 range = Vector3.one;
        if (type == 1)
        {
            BtnSprite_Qizi.width = 183;
            BtnSprite_Qizi.height = 193;
            BtnSprite_Qizi.transform.localPosition = new Vector3(-18, 0, 0);
            BoxCollider box = BtnSprite_Qizi.GetComponent<BoxCollider>();
            box.center = new Vector3(10, 0, 0);
            box.size = new Vector3(150, 170, 0);
            top.transform.localPosition = new Vector3(0, 32, 0);
            effectBattle.transform.localPosition = new Vector3(18, 56, 0);
        }
        else if (type == 2)
        {
            BtnSprite_Qizi.width = 95;
            BtnSprite_Qizi.height = 142;
            BoxCollider box = BtnSprite_Qizi.GetComponent<BoxCollider>();
            box.size = new Vector3(95, 142, 0);
            BtnSprite_Qizi.transform.localPosition = new Vector3(0, 20, 0);
            top.transform.localPosition = new Vector3(0, 32, 0);
            bottom.transform.localPosition = new Vector3(-2.2f, -40.5f, 0);
            effectBattle.transform.localPosition = new Vector3(0, 60, 0);
        }
        else if (type == 3)
        {
            BtnSprite_Qizi.width = 61;
            BtnSprite_Qizi.height = 89;
            BoxCollider box = BtnSprite_Qizi.GetComponent<BoxCollider>();
            // The collider is 30% larger than the sprite, 79.3 by 115.7, which gives the small
            // marker a bigger hit area.
            box.size = new Vector3(61, 89, 0) * 1.3f;
            BtnSprite_Qizi.transform.localPosition = new Vector3(0, 15, 0);
            top.transform.localPosition = new Vector3(0, 8, 0);
            bottom.transform.localPosition = new Vector3(-0.72f, -27.9f, 0);
            effectBattle.transform.localPosition = new Vector3(0, 20, 0);

            // Halves the effect's particles to fit the smallest marker.
            ChangeEffectSize(effectBattle, 0.5f);
        }

        shape = type;
    }

    /// <summary>
    /// 根据 规定姐姐局部粒子，调节缩放
    /// </summary>
    /// <param name="size"></param>
    private void ChangeEffectSize(GameObject obj, float size)
    {
        // Passing true also finds SetRenderQueue components on inactive children, so an effect
        // that is currently hidden still gets rescaled.
        SetRenderQueue[] art = obj.GetComponentsInChildren<SetRenderQueue>(true);
        if (art != null)
        {
            for (int i = 0; i < art.Length; i++)
            {
                art[i].SetParticleSize(size);
            }
        }
    }

    public void ChangeGangId(long gangId)
    {
        Init();
        // Unowned gives colour 3 with the badge hidden, the player's own gang gives colour 2, and
        // any other gang gives colour 1.
        if (gangId <= 0)
        {
            SetColor(3);
            HideTop();
        }
        else if (GlobalData.GangDataMng.IsMyGang(gangId))
        {
            ShowTop();
            SetColor(2);
        }
        else
        {
            ShowTop();
            SetColor(1);
        }
        // This is stored before CheckIsShowTop, which reads it to apply the ownership rule.
        this.conquarGangid = gangId;
        CheckIsShowTop();
    }

    /// <summary>
    /// 在据点玩家进出屏幕
    /// </summary>
    public void PersonInOrOut(byte isJoin, long playerId, long gangId)
    {
        Init();
        // The player's gang picks the counter: firstNum counts own-gang players and secondNum
        // counts the rest. isJoin 1 means entering; any other value means leaving.
        if (GlobalData.GangDataMng.IsMyGang(gangId))
        {
            if (isJoin == 1)
            {
                firstNum++;
            }
            else
            {
                firstNum--;
            }
        }
        else
        {
            if (isJoin == 1)
            {
                secondNum++;
            }
            else
            {
                secondNum--;
            }
        }

        CheckIsShowTop();
    }

    private void CheckIsShowTop()
    {
        Init();
        // Clamping keeps a leave that arrives without a matching join from driving the count
        // negative.
        if (firstNum < 0) firstNum = 0;
        if (secondNum < 0) secondNum = 0;

        Label_Num.text = string.Empty + firstNum + "/" + secondNum;
        // The badge hides when both counts are zero, or when the point isn't owned by the player's
        // gang and none of its players are there. For example, on a point held by another gang,
        // counts 0/3 hide it and 1/3 show it.
        if (firstNum == 0 && secondNum == 0)
        {
            HideTop();
        }
        else if (!GlobalData.GangDataMng.IsMyGang(conquarGangid) && firstNum <= 0)
        {
            HideTop();
        }
        else
        {
            ShowTop();
        }
    }

    /// <summary>
    /// 设置闪动
    /// </summary>
    /// <param name="IsShine"></param>
    public void SetShining(bool IsShine)
    {
        Init();

        if (IsShine)
        {
            effectBattle.SetActive(true);
        }
        else
        {
            effectBattle.SetActive(false);
        }

        // The same ownership rule as in CheckIsShowTop overrides IsShine, so the effect stays off
        // on a point held by another gang with none of the player's gang present.
        if (!GlobalData.GangDataMng.IsMyGang(conquarGangid) && firstNum <= 0)
        {
            effectBattle.SetActive(false);
        }
    }
}
