using UnityEngine;

/// <summary>
/// The add-powder button with long press: a short tap adds one; held past
/// <see cref="LongPressTime"/>, it keeps adding for the time held, at the merge panel's rate.
/// </summary>
public class StoneMatrixFenClick : MonoBehaviour
{
    public const float LongPressTime = 0.3f;
    protected StoneMatrixHecheng hecheng;
    private bool pressed;
    private float pressTime;
    private float held;

    public void SetMatrixHecheng(StoneMatrixHecheng matrixHecheng)
    {
        hecheng = matrixHecheng;
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            pressed = true;
            pressTime = Time.time;
            held = 0;
            return;
        }
        if (pressed && Time.time - pressTime < LongPressTime)
            Click();
        pressed = false;
    }

    void Update()
    {
        if (!pressed || Time.time - pressTime < LongPressTime)
            return;
        held += Time.deltaTime;
        if (held < LongPressTime)
            return;
        Press(held);
        held = 0;
    }

    protected virtual void Click()
    {
        hecheng.ClickZhenshifenCao();
    }

    protected virtual void Press(float time)
    {
        hecheng.PressZhenshifenCao(time);
    }
}
