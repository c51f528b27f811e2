using Civil.Const;
using Civil.Data.Card;
using Civil.Data.Skill;

/// <summary>
/// What the PvP enemy just did: played a card or used its general's skill.
/// </summary>
public class EnemyActionVO
{
    public EnemyActionType ActionType;
    public CardVO cardVO;
    public GeneralSkillDataVO skillVO;

    public void SetData(C2004_GC_ENEMY_SKILL data)
    {
        ActionType = EnemyActionType.Skill;
        skillVO = new GeneralSkillDataVO();
        skillVO.Parse(data.skillId);
    }

    public void SetData(C2004_GC_ENEMY_CARD data)
    {
        ActionType = EnemyActionType.Card;
        cardVO = new CardVO();
        cardVO.CardModelId = data.cardModelId;
        cardVO.CardQuality = data.cardQuality;
        cardVO.FixedData = SkillDataManager.GetCardSkill(data.cardModelId);
    }
}
