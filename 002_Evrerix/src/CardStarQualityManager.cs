using System.Collections.Generic;
using Civil.Data.Card;

/// <summary>
/// The card star and quality rows (table card_star_level), found by card model, quality, star and grade.
/// </summary>
public class CardStarQualityManager : IDispose
{
    private readonly List<StarQualityVO> rows = new List<StarQualityVO>();

    public override void Initialize()
    {
        rows.Clear();
        Dictionary<int, object> table = DATA.GetItemsByFilename("card_star_level") as Dictionary<int, object>;
        foreach (object row in table.Values)
        {
            StarQualityVO vo = new StarQualityVO();
            vo.ParseXML((Card_star_levelData)row);
            rows.Add(vo);
        }
    }

    /// <summary>The row of that card model, quality, star and grade, or null.</summary>
    public StarQualityVO GetStarQualityVoByModelId(int cardModelId, int quality, int star, int grade)
    {
        return rows.Find(r => r.CardModelId == cardModelId && r.Quality == quality && r.Star == star && r.Grade == grade);
    }

    public override void Dispose(bool gc = false)
    {
        rows.Clear();
    }
}
