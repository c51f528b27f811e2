using UnityEngine;

/// <summary>
/// The city war part of the city panel: a cleared city the player holds offers its defence lineup and giving it up;
/// one he does not hold offers the city war (its relation view).
/// </summary>
public partial class CityPanelControl
{
    private void showCityWarButton()
    {
        bool mine = curCity.Properties.isHold && curCity.Properties.CastellanId == GlobalData.PlayerVo.playerId;
        foreach (UIButton button in mine ? new[] { button_citywar0, button_citywar2 } : new[] { button_citywar1 })
        {
            NGUITools.SetActive(button.gameObject, true);
            ShowButtonScale(button.gameObject);
        }
    }
}
