using UnityEngine;

/// <summary>
/// The battle's drag of cards and skills: the one being dragged, and the point a guided drag must
/// reach (zero when any point will do).
/// </summary>
public class DragAndDropManager : MonoBehaviour
{
    public static DragAndDropManager Instance;
    public ICheckOutArea CurrController;
    public Vector3 LimitedPos;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}
