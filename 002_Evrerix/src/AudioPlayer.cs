using UnityEngine;

/// <summary>
/// Plays the game's sounds through its AudioSources: effects on one, background music on another. A sound id
/// names its clip under Resources/Audio/. Sound and music can each be turned off.
/// </summary>
public class AudioPlayer : MonoBehaviour
{
    public const string AudioPath = "Audio/";
    private static AudioPlayer player;
    private AudioSource soundSource;
    private AudioSource musicSource;
    private bool soundOn = true;
    private bool musicOn = true;

    public static AudioPlayer instance
    {
        get
        {
            if (player == null)
            {
                GameObject go = new GameObject("AudioPlayer");
                DontDestroyOnLoad(go);
                player = go.AddComponent<AudioPlayer>();
                player.soundSource = go.AddComponent<AudioSource>();
                player.musicSource = go.AddComponent<AudioSource>();
                player.musicSource.loop = true;
            }
            return player;
        }
    }

    /// <summary>The effect playing now, or null.</summary>
    public string CurrentSound { get; private set; }

    /// <summary>The background music playing now, or null.</summary>
    public string CurrentMusic { get; private set; }

    public void PlayAudio(string id)
    {
        if (!soundOn || string.IsNullOrEmpty(id))
            return;
        soundSource.clip = Resources.Load<AudioClip>(AudioPath + id);
        soundSource.Play();
        CurrentSound = id;
    }

    public void StopAudio(string id)
    {
        if (CurrentSound != id)
            return;
        soundSource.Stop();
        CurrentSound = null;
    }

    public void PlayBackgroundMusic(string id)
    {
        CurrentMusic = id;
        musicSource.clip = Resources.Load<AudioClip>(AudioPath + id);
        if (musicOn)
            musicSource.Play();
    }

    public void OpenBackgroundMusic()
    {
        musicOn = true;
        if (musicSource.clip != null)
            musicSource.Play();
    }

    public void CloseBackgroundMusic()
    {
        musicOn = false;
        musicSource.Stop();
    }

    public void OpenSound()
    {
        soundOn = true;
    }

    public void CloseSound()
    {
        soundOn = false;
        soundSource.Stop();
        CurrentSound = null;
    }
}
