public struct LogEntry
{
    public string key;
    public ulong timestamp;
    public int index;
    public string tag;
    public int priority;

    /// <summary>
    /// Arguments fill the fields in order: Score goes into timestamp and Kills into index.
    /// </summary>
    public LogEntry(string Name, ulong Score, int Kills, string Difficulty, int Stage)
    {
        key = Name;
        timestamp = Score;
        index = Kills;
        tag = Difficulty;
        priority = Stage;
    }
}
