using UnityEngine;

/// <summary>
/// Marks a friend list row as the introduction row (added by the friend view).
/// </summary>
public class FriendIntroduceControl : MonoBehaviour
{
}
