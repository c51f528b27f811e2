//场景刷新通知器
[CustomLuaClass]
public class SceneListener
{
    public SceneListener()
    {

    }

    /// <summary>
    /// GameController's Notify calls this for each exit and destroy event; the body does nothing.
    /// </summary>
    public void Event(SceneEvent evt)
    {

    }
}
