/// <summary>
/// Lists four option entries; MAX, at 4, equals their count.
/// </summary>
public enum OptionItem
{
    BGMVOLUME,
    SEVOLUME,
    VIBRATION,
    CAMERAFX,

    MAX,
}
