
/// <summary>
/// The ids of the game's sound effects, as AudioManager and AudioPlayer take them.
/// </summary>
public static class AudioEnum
{
    /// <summary>
    /// Each value equals its constant's name. AudioPlayer.PlayAudio loads the clip from Resources
    /// at AudioPath plus the id, so the value is the clip's file name under Resources/Audio/.
    /// </summary>
    public const string Audio_Ajar_Box = "Audio_Ajar_Box";
    public const string Audio_Button_Click = "Audio_Button_Click";
    public const string Audio_City_Pass = "Audio_City_Pass";
    public const string Audio_City_Window = "Audio_City_Window";
    /// <summary>
    /// All effects share one AudioSource, so starting any effect replaces the one playing.
    /// StopAudio stops only when its id is the effect playing now.
    /// </summary>
    public const string Audio_Close_Button_Click = "Audio_Close_Button_Click";
    public const string Audio_Down_Distance = "Audio_Down_Distance";
    public const string Audio_Equipment_Goods = "Audio_Equipment_Goods";
    public const string Audio_Fail_Battle = "Audio_Fail_Battle";
    public const string Audio_Fight_Success = "Audio_Fight_Success";
    public const string Audio_First_Window = "Audio_First_Window";
    public const string Audio_Fly_Box = "Audio_Fly_Box";
    public const string Audio_Info_View = "Audio_Info_View";
    public const string Audio_Label_Switching = "Audio_Label_Switching";
    public const string Audio_Low_Goods = "Audio_Low_Goods";
    /// <summary>
    /// The id is matched letter for letter against the clip's file name, so its spelling must stay
    /// exactly as the asset is named.
    /// </summary>
    public const string Audio_Noraml_Pumping_Card = "Audio_Noraml_Pumping_Card";
    public const string Audio_Normal_Battle_Start = "Audio_Normal_Battle_Start";
    public const string Audio_Open_Box = "Audio_Open_Box";
    public const string Audio_Open_Dense_fog = "Audio_Open_Dense_fog";
    public const string Audio_Popup_Window = "Audio_Popup_Window";
    public const string Audio_Retrieve_Card = "Audio_Retrieve_Card";
    public const string Audio_Set_Card_To_Hole = "Audio_Set_Card_To_Hole";
    public const string Audio_Settle_Accounts_Windows = "Audio_Settle_Accounts_Windows";
    public const string Audio_Slide_Card = "Audio_Slide_Card";
    public const string Audio_Success_Battle = "Audio_Success_Battle";
    public const string Audio_Take_Out_Card = "Audio_Take_Out_Card";
    public const string Audio_Tips_Window = "Audio_Tips_Window";
    public const string Audio_Up_Distance = "Audio_Up_Distance";
    public const string Audio_Up_Start = "Audio_Up_Start";
    public const string Audio_Upgrade_Card = "Audio_Upgrade_Card";
    public const string Audio_Upgrade_Person = "Audio_Upgrade_Person";
    /// <summary>
    /// An id with no clip under Resources/Audio/ still sets the source's clip, to null, and is
    /// recorded as the current sound.
    /// </summary>
    public const string Audio_Warn_Tips = "Audio_Warn_Tips";
}
