using UnityEngine;

/// <summary>
/// The city war part of the city panel: a cleared city offers the city war (its relation view).
/// </summary>
public partial class CityPanelControl
{
    private void showCityWarButton()
    {
        NGUITools.SetActive(button_citywar1.gameObject, true);
        ShowButtonScale(button_citywar1.gameObject);
    }
}
