/// <summary>
/// State of the run being played: the score and the screen timers the HUD reads. StartStage
/// resets it; the score stays after the run for the result and the score list.
/// </summary>
public sealed class Session
{
    public ulong TotalScore;
    public bool IsTimeAttack;
    // Set by the pause menu; the update that pauses the game clears it and resumes.
    public bool ResumeRequested;
    // Frames left of the HUD shake and of the fade to black (100 frames fade from clear to black).
    public int ShakeFrames;
    public int FlashFrames;
    // Score reached and score needed, for the challenge clear count-up.
    public int ScoreChangeStart;
    public int ScoreThreshold;

    public void Reset()
    {
        this.TotalScore = 0UL;
        this.IsTimeAttack = false;
        this.ResumeRequested = false;
        this.ShakeFrames = 0;
        this.FlashFrames = 0;
        this.ScoreChangeStart = 0;
        this.ScoreThreshold = 0;
    }

    /// <summary>
    /// One played frame: the timers run down to 0.
    /// </summary>
    public void Update()
    {
        if (this.ShakeFrames > 0)
        {
            this.ShakeFrames--;
        }
        if (this.FlashFrames > 0)
        {
            this.FlashFrames--;
        }
    }
}
