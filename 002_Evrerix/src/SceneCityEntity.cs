/*
 * One city node on the big map. Initialize finds the widgets, positions the node from
 * BigMapCoordinate, draws the name, open effect, protection, flag and castellan icon, and
 * subscribes to city-war events. Properties must be set before Initialize, since every step reads
 * it. The war handlers receive a city id, ignore other cities, then refresh protection and flag
 * and toggle a lazily created effect. Dispose removes the listeners and the protection timer
 * callback.
 */
using System;
using UnityEngine;
using Civil.Data.Scene;

public class SceneCityEntity: WindowControl
{
    public CitySystemItemVo Properties;

    private UILabel labelName;

    private GameObject effect;
    private Transform trans_UIdtjiaozhan;
    private Transform trans_UIdtgxchengchi02;

    private GameObject sprite_flag;
    private GameObject sprite_protect;
    private UISprite sprite_flag_bg;
    private UILabel label_flag;

    private GameObject sprite_icon_bg;
    private UISprite sprite_icon;

    private Vector3 noramlFlagVect;

    public override void Initialize()
    {
        labelName = this.Find("LabelName") as UILabel;
        effect = Find("Effect_UIdtkejiaozhan") as GameObject;
        sprite_flag = Find("Sprite_Flag") as GameObject;
        sprite_flag_bg = Find("sprite_flag_bg") as UISprite;
        label_flag = Find("Label_Flag") as UILabel;
        sprite_protect = Find("Sprite_Protect") as GameObject;

        sprite_icon_bg = Find("Sprite_BG") as GameObject;
        sprite_icon = Find("Sprite_Icon") as UISprite;

        // Keeps the flag's x and sets y to 0. UpdateUI overwrites x from the name length.
        noramlFlagVect = new Vector3(sprite_flag.transform.localPosition.x, 0);

        //位置
        SetPosition();

        UpdateUI();

        SetGoName();

        // The city with Id 52 is hidden, but its listeners are still registered.
        if (Properties.Id == 52)
        {
            gameObject.SetActive(false);
        }
        Messenger.AddListener(CityWarEvent.CITYWAR_FIGHTING_STATUS_RES.ToString(), CityWarFighting);
        Messenger.AddListener(CityWarEvent.CITYWAR_CAPTURE_RES.ToString(),CityWarCapture);
        Messenger.AddListener(CityWarEvent.UPDATE_CASTLLE_FLAG.ToString(),CheckCastlleFlag);
    }

    public void UpdateUI()
    {
        // The name gets one of two color tags, depending on IsPassed.
        labelName.text = (Properties.IsPassed ? "[1cff11]" : "[fffd98]") + Properties.BaseData.name + "[-]";

        int len = Util.Instance.GetStringLength(Properties.BaseData.name);
        // x = -9 * (4 + len / 2). Example: len 4 gives -54, so the protect sprite is placed at
        // (54, 0, 0).
        noramlFlagVect.x = -9f * (4 + len * 0.5f);
        sprite_protect.transform.localPosition = -noramlFlagVect;

        // The effect is shown only for cities that are open and not yet passed.
        bool isOpen = Properties.IsOpen && (!Properties.IsPassed);
        effect.SetActive(isOpen);

        CheckProtectTime();
        CheckFlagStatus();
        CheckCastlleFlag();
    }

    private void CheckCastlleFlag()
    {
        // The background shows only when the castellan is the local player. The icon is always set
        // to the local player's icon.
        bool isMine = Properties.CastellanId.Equals(GlobalData.PlayerVo.playerId);
        sprite_icon_bg.SetActive(isMine);
        sprite_icon.spriteName = Util.Instance.GetPlayerIcon(GlobalData.PlayerVo.playerIconId);
    }

    public void CheckProtectTime()
    {
        // When protection ends in the future, the sprite is shown and UnProtect is registered to
        // hide it at ProtectEndTime.
        bool isOpen = Properties.ProtectEndTime > TimeManager.Instance.serverTimeNow;
        sprite_protect.gameObject.SetActive(isOpen);
        if(isOpen)
        {
            TimeManager.Instance.Register(Properties.ProtectEndTime, UnProtect);
        }
    }

    private void UnProtect()
    {
        if(sprite_protect!=null)
        {
            sprite_protect.gameObject.SetActive(false);
        }
    }

    public void AttachDragObject(UIDraggableCamera draggableCamera)
    {
        UIDragCamera dragCamera = gameObject.GetIfNotAdd<UIDragCamera>();
        dragCamera.draggableCamera = draggableCamera;
    }

    private void SetGoName()
    {
        name = Properties.Id.ToString();
    }

    private void SetPosition()
    {
        Vector3 vect = BigMapCoordinate.Map[Properties.BaseData.coordinate_id];

        transform.localPosition = vect;
    }

    private void CityWarFighting(object cityId, object isShow)
    {
        // cityId must box an int and isShow a bool, or the unboxing throws InvalidCastException.
        if (!((int)cityId).Equals(Properties.BaseData.id))
        {
            return;
        }

        // When the fight display turns off, protection and flag are refreshed.
        if (!(bool)isShow)
        {
            CheckProtectTime();
            CheckFlagStatus();
        }

        if (trans_UIdtjiaozhan == null)
        {
            // The effect is created once, on first use, and reused afterwards.
            trans_UIdtjiaozhan = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIdtjiaozhan", gameObject).transform;
        }

        NGUITools.SetActive(trans_UIdtjiaozhan.gameObject,(bool)isShow);
    }

    public void CheckFlagStatus()
    {
        sprite_flag.gameObject.SetActive(Properties.isHold);

        if(Properties.isHold)
        {
            // Banner color comes from the banner for CityIconId.
            sprite_flag_bg.color = GlobalData.CitySystemVo.GetBannerVo(Properties.CityIconId).BannerColor;

            // Shows the first character of the castellan name; an empty name leaves the label text
            // unchanged.
            if(Properties.CastellanName.Length > 0)
                label_flag.text = Properties.CastellanName[0].ToString();
        }

    }
   

    private void CityWarCapture(object cityId, object isShow)
    {
        if(!((int)cityId).Equals(Properties.BaseData.id))
        {
            return;
        }
        CheckProtectTime();
        CheckFlagStatus();

        if (trans_UIdtgxchengchi02 == null)
        {
            trans_UIdtgxchengchi02 = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIdtgxchengchi02", gameObject).transform;
        }

        NGUITools.SetActive(trans_UIdtgxchengchi02.gameObject, (bool)isShow);
    }

    public override void Dispose()
    {
        // Unregisters using the same end time and callback that CheckProtectTime registered.
        TimeManager.Instance.UnRegister(Properties.ProtectEndTime,UnProtect);

        Messenger.RemoveListener(CityWarEvent.CITYWAR_FIGHTING_STATUS_RES.ToString(), CityWarFighting);
        Messenger.RemoveListener(CityWarEvent.CITYWAR_CAPTURE_RES.ToString(),CityWarCapture);
        Messenger.RemoveListener(CityWarEvent.UPDATE_CASTLLE_FLAG.ToString(), CheckCastlleFlag);
    }
}
