/*
 * Holds the sound, music and broadcast switches and applies them to AudioPlayer. They are
 * persisted in PlayerPrefs under Sound, Music and Broadcast as True or False strings. Initialize
 * seeds any missing key with True and loads the three values. SetSetting takes the server's
 * comma-separated form, stores it and applies it, and CombineSetting builds that same form.
 */
using UnityEngine;

public class SettingVO : IDispose{

    private byte getCardMaterial;
    private bool isOpenSound;
    private bool isOpenMusic;
    private bool isOpenBroadcast;

    public SettingVO()
    {
        
    }
    public byte GetCardMatarial
    {
        get { return getCardMaterial; }
        set { getCardMaterial = value; }
    }
    public bool IsOpenSound
    {

        get { return isOpenSound; }
        set { isOpenSound = value; }
    }
    public bool IsOpenMusic
    {
        get { return isOpenMusic; }
        set { isOpenMusic = value; }
    }
    public bool IsOpenBroadcast
    {
        get { return isOpenBroadcast; }
        set { isOpenBroadcast = value; }
    }
    public override void Initialize()
    {
        InitData();
    }
    public void InitData()
    {
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetString("Sound", "True");
        }
        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetString("Music", "True");
        }
        if (!PlayerPrefs.HasKey("Broadcast"))
        {
            PlayerPrefs.SetString("Broadcast", "True");
        }
        // bool.Parse accepts True or False in any letter case and throws on other text, so a key
        // holding anything else fails here.
        isOpenSound = bool.Parse(PlayerPrefs.GetString("Sound"));
        isOpenMusic = bool.Parse(PlayerPrefs.GetString("Music"));
        isOpenBroadcast = bool.Parse(PlayerPrefs.GetString("Broadcast"));
    }

    /// <summary>
    /// An empty or null string turns all three on. Otherwise the first three comma parts map in
    /// order, so "False,True,True" mutes sound and keeps music and broadcast on.
    /// </summary>
    public void SetSetting(C2026_GC_SETTING data)
    {
        string setting = data.setting;
        if (string.IsNullOrEmpty(setting))
        {
            isOpenSound = true;
            isOpenMusic = true;
            isOpenBroadcast = true;
        }
        else
        {
            string[] set = setting.Split(',');
            isOpenSound = bool.Parse(set[0]);
            isOpenMusic = bool.Parse(set[1]);
            isOpenBroadcast = bool.Parse(set[2]);
        }
        PlayerPrefs.SetString("Sound", isOpenSound.ToString());
        PlayerPrefs.SetString("Music", isOpenMusic.ToString());
        PlayerPrefs.SetString("Broadcast", isOpenBroadcast.ToString());
        ControlMusicSound();
    }
    public string CombineSetting()
    {
        
        // bool.ToString gives True or False, so output such as "True,False,True" can be read back
        // by SetSetting.
        return isOpenSound + "," + isOpenMusic + "," + isOpenBroadcast;
    }

    public void ControlMusicSound()
    {
        // With music on, the current city's background track is played when the city table has a
        // row for it; otherwise only OpenBackgroundMusic is called.
        if (IsOpenMusic)
        {
            AudioPlayer.instance.OpenBackgroundMusic();

            CityData city = (CityData)DATA.GetItemInFileById("city", GlobalData.CitySystemVo.CurrentCity);
            if (city != null)
            {
                AudioPlayer.instance.PlayBackgroundMusic(city.city_background_audio.ToString());
            }
        }
        else
        {
            AudioPlayer.instance.CloseBackgroundMusic();
        }
        if (IsOpenSound)
        {
            AudioPlayer.instance.OpenSound();
        }
        else
        {
            AudioPlayer.instance.CloseSound();
        }
    }

	public override void Dispose (bool gc = false)
	{
	}
}
