/*
 * One row of the progress list: SetData writes a listProgress entry's gang name and progress, and
 * leaves the labels unchanged when given any other object.
 */
using UnityEngine;

public class GangWarPointInfoItem : BaseItem
{
    private UILabel gonghuimingzi;
    private UILabel gonghuizhanyou;

    void Awake()
    {
        gonghuimingzi = transform.Find("Label_GHMZ").GetComponent<UILabel>();
        gonghuizhanyou = transform.Find("Label_HZ").GetComponent<UILabel>();
    }

    public override void SetData(object data)
    {
        base.SetData(data);
        listProgress tmp = data as listProgress;

        if (tmp == null) return;

        gonghuimingzi.text = tmp.gangName;
        gonghuizhanyou.text = tmp.progress.ToString();
    }
}
