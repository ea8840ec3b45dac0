/// <summary>
/// Counts of the current run. StartStage clears them.
/// </summary>
public sealed class Stats
{
    public int ItemCount;

    public int EnemiesDestroyed;

    public void Reset()
    {
        this.ItemCount = 0;
        this.EnemiesDestroyed = 0;
    }
}
