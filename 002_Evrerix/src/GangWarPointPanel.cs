/// <summary>
/// A point of the gang war map: which point (SetLoc) and the score it yields (SetJifenShouyi).
/// </summary>
public class GangWarPointPanel : JallavanDialogBase
{
    public int loc;
    public int score;

    public void SetLoc(int point)
    {
        loc = point;
        UILabel label = Find("Label_Name") as UILabel;
        if (label != null)
            label.text = LS.Str("gang_war_point_" + point);
    }

    public void SetJifenShouyi(int jifen)
    {
        score = jifen;
        UILabel label = Find("Label_Score") as UILabel;
        if (label != null)
            label.text = jifen.ToString();
    }
}
