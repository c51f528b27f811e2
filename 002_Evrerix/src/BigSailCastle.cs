using UnityEngine;

/// <summary>
/// A castle on the big sail map: shows its city's state, floats up and down while it is the one to
/// take next, and opens the city before battle when tapped.
/// </summary>
public class BigSailCastle : MonoBehaviour
{
    public const float FloatHeight = 8f;
    public const float FloatPeriod = 2f;
    public BigSailCityVO city;
    private BigSailPanel bigSailPanel;
    private Vector3 loc;
    private bool moving;
    private float moveStart;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (city != null && bigSailPanel != null)
                bigSailPanel.ShowUIBeforeBattle(city.locId);
        };
    }

    public void SetBigSailModule(BigSailPanel panel)
    {
        bigSailPanel = panel;
    }

    public void SetLoc(Vector3 position)
    {
        loc = position;
        transform.localPosition = position;
    }

    public void Show(BigSailCityVO vo)
    {
        city = vo;
        gameObject.SetActive(true);
        Transform locked = transform.Find("Sprite_Lock");
        if (locked != null)
            locked.gameObject.SetActive(vo.state == 0);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void StartMove()
    {
        moving = true;
        moveStart = Time.time;
    }

    public void StopMove()
    {
        moving = false;
        transform.localPosition = loc;
    }

    void Update()
    {
        if (moving)
            transform.localPosition = loc + new Vector3(0, FloatHeight * Mathf.Sin((Time.time - moveStart) * 2 * Mathf.PI / FloatPeriod), 0);
    }
}
