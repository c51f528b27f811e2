
/// <summary>
/// A troop model's battle data: size, speed, attack delay, skill and Lua script.
/// </summary>
public class TroopVO
{
    public int Basic;
    public float Delay;
    public int Lua;
    public int Size;
    public float Skill;
    public int Speed;
}
