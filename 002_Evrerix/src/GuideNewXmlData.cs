
/// <summary>
/// A step of the new-player guide: its text, the highlighted rectangles and its sound.
/// </summary>
public class GuideNewXmlData
{
    public int guideAudio;
    public string guideRects;
    public string guideText;
}
