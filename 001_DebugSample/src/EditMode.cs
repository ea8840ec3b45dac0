/// <summary>
/// Editor run modes, each with a fixed integer value.
/// </summary>
public enum EditMode
{
    Play = 0,
    Playback = 1,
    Edit = 2,
}
