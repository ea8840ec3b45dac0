public struct LogEntry
{
    public string key;
    public ulong timestamp;
    public int index;
    public string tag;
    public int priority;

    /// <summary>
    /// Arguments fill the fields in order: threshold goes into timestamp and points into index.
    /// </summary>
    public LogEntry(string name, ulong threshold, int points, string difficulty, int stage)
    {
        key = name;
        timestamp = threshold;
        index = points;
        tag = difficulty;
        priority = stage;
    }
}
