
/// <summary>
/// A cell of the battle map's path grid.
/// </summary>
public class Node
{
    public Node(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public float x;
    public float y;
}
