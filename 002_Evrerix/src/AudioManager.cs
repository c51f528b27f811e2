
/// <summary>
/// Plays and stops sound effects by id (AudioEnum or a table's audio id).
/// </summary>
public static class AudioManager
{
    public static void Play(string id)
    {
        AudioPlayer.instance.PlayAudio(id);
    }

    public static void Stop(string id)
    {
        AudioPlayer.instance.StopAudio(id);
    }
}
