/// <summary>
/// Five build platforms, WebPlayer through WP8, numbered 0 to 4.
/// </summary>
public enum BuildPlatform
{
	WebPlayer,
	Standalones,
    IOS,
    Android,
    WP8,
}
