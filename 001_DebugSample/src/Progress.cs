/// <summary>
/// Things the current run has done at least once. StartStage clears them.
/// </summary>
public sealed class Progress
{
    public bool ItemCollected;

    public void Reset()
    {
        this.ItemCollected = false;
    }
}
