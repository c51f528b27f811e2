/// <summary>
/// The take-out-powder button: like <see cref="StoneMatrixFenClick"/>, but removes.
/// </summary>
public class StoneMatrixFenMinusClick : StoneMatrixFenClick
{
    protected override void Click()
    {
        hecheng.ClickMinusZhenshifen();
    }

    protected override void Press(float time)
    {
        hecheng.PressMinusZhenshiFen(time);
    }
}
