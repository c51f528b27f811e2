/*
 * Shows a passive skill icon: a null skill hides it, otherwise the sprite name is the icon id and
 * the tint is white when open and black when locked.
 */
using Civil.Data.General;
using UnityEngine;
using Civil.Const;

public class MainUIPassiveSkill : MainUISkillInterface
{
    private UISprite skillSprite;

    public override void Initialize()
    {
        skillSprite = transform.Find("root/Sprite_Icon").GetComponent<UISprite>();
    }
    public override void InitGeneralSkillPrefab(GeneralSkillDataVO skillVo, bool IsOpen = false,bool state=false)
    {

        if (skillVo == null)
        {
            skillSprite.gameObject.SetActive(false);
            return;
        }
        skillSprite.gameObject.SetActive(true);
        skillSprite.spriteName = GetAtlasName(skillVo.IconId);
        skillSprite.color = IsOpen ? Color.white : Color.black;
    }

    private string GetAtlasName(int id)
    {
        return id + "";
    }
}
