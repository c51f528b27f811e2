using UnityEngine;

/// <summary>
/// Sits on the battle camera while a battle runs; the drops themselves (<see cref="DropSkillBuff"/>)
/// are placed by the effect manager and used through the operation controller.
/// </summary>
public class DropManager : MonoBehaviour
{
}
