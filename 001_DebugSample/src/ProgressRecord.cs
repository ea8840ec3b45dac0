/// <summary>
/// Reset zeroes the three counters but leaves label unchanged.
/// </summary>
public struct ProgressRecord
{
    public int attempts;
    public int successes;
    public int rank;
    public string label;

    public void Reset()
    {
        attempts = 0;
        successes = 0;
        rank = 0;
    }
}
