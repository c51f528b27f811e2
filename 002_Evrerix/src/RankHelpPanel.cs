/*
 * Fills the ranking help window's title and five instruction labels from localized strings when it
 * initializes. The window closes with the tips sound when Button_Back is clicked, and clicks on
 * the mask are also allowed.
 */
using UnityEngine;

public class RankHelpPanel : DomamolDialogBase
{
    private UIButton closeBtn;

	
    protected override void Initialize()
    {
        base.Initialize();
        allowMaskClick = true;
		(Find("Label1") as UILabel).text = LS.Str("ranking_instrution_1");
		(Find("Label2") as UILabel).text = LS.Str("ranking_instrution_2");
		(Find("Label3") as UILabel).text = LS.Str("ranking_instrution_3");
		(Find("Label4") as UILabel).text = LS.Str("ranking_instrution_4");
		(Find("Label5") as UILabel).text = LS.Str("ranking_instrution_5");
		(Find("titleLabel") as UILabel).text = LS.Str("ranking_playing_instrution");
        closeBtn = Find("Button_Back") as UIButton;
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickHelp;
    }

    void OnClickHelp(GameObject go)
    {
		AudioManager.Play(AudioEnum.Audio_Tips_Window);
        Close();
    }

  
	
}
