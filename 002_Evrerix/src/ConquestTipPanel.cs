/*
 * Shows a fixed three-section conquest help dialog with localized titles and descriptions. After
 * setting the texts it stacks the three section items vertically, spacing them by their label
 * heights.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConquestTipPanel : JallavanDialogBase
{
	private UILabel label;
	private UILabel labelTitle1;
	private UILabel labelTitle2;
	private UILabel labelTitle3;
	private UILabel labelDesc1;
	private UILabel labelDesc2;
	private UILabel labelDesc3;
	private UIButton closeBtn;

    /// <summary>
    /// Holds Item1 to Item3 in order; setItemPos positions the second and third from the first.
    /// </summary>
    private List<Transform> gos = new List<Transform>();

	public ConquestTipPanel()
	{
	}

	protected override void Initialize()
	{
        
        base.Initialize();
        GameObject go;
        for (int i = 1; i <= 3; i++)
        {

            go = transform.FindChild("CustomGrid/table/Item" + i).gameObject;
			this.gos.Add(go.transform);
			go.gameObject.SetActive(true);
        }

    	label = this.Find("lblTitle") as UILabel;
		labelTitle1 = this.Find("lblSmallTitle") as UILabel;
		labelTitle2 = this.Find("lblTwoTitle") as UILabel;
		labelTitle3 = this.Find("lblThreeTitle") as UILabel;
		labelDesc1 = this.Find("lblDesc1") as UILabel;
		labelDesc2 = this.Find("lblDesc2") as UILabel;
		labelDesc3 = this.Find("lblDesc3") as UILabel;
		closeBtn = this.Find("btnBack") as UIButton;
		// "@" in the localized texts marks a line break.
		labelDesc3.text = LS.Str("conquest_tip_rewardDesc").Replace("@","\n");;
		labelTitle3.text = LS.Str("conquest_tip_rewardTitle");
		labelDesc2.text = LS.Str("conquest_tip_winDesc").Replace("@","\n");
		labelDesc1.text = LS.Str("conquest_tip_timeDesc").Replace("@","\n");;
		labelTitle1.text = LS.Str("conquest_tip_timeTitle");
		label.text = LS.Str("conquest_tip_Title");

        this.labelTitle2.text = GlobalData.LocalizationMng.GetSentence("conquest_tip_winTitle");
        // Runs after every label text is assigned, because it reads the label heights.
        setItemPos();
		UIEventListener.Get(closeBtn.gameObject).onClick += onClose;

	}

    /// <summary>
    /// Each section sits below the previous one by that section's title height, description height
    /// and 30 units. For example, Item1 at y 0 with a 30-high title and 90-high description puts
    /// Item2 at y -150. Item3 is placed the same way from Item2, and x is copied from the section
    /// above.
    /// </summary>
    private void setItemPos()
    {
        var pos = gos[0].localPosition.y - labelTitle1.height - labelDesc1.height - 30;
        gos[1].localPosition = new Vector3(gos[0].localPosition.x, pos, 0);
        pos = gos[1].localPosition.y - labelTitle2.height - labelDesc2.height - 30;
        gos[2].localPosition = new Vector3(gos[1].localPosition.x, pos, 0);
        pos = gos[2].localPosition.y - labelTitle3.height - labelDesc3.height - 30;
    }
	private void onClose(GameObject go)
	{
		this.Close();
	}
}
