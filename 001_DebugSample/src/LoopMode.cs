/// <summary>
/// NONE, LOOP and NOLOOP take the values 0 to 2, so MAX, at 3, counts them.
/// </summary>
public enum LoopMode
{
    NONE,
    LOOP,
    NOLOOP,

    MAX,
}
