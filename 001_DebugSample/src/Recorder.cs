using System.Collections.Generic;

/// <summary>
/// Records the game buttons of every played frame so that a run can be kept. Commit puts the
/// recording into MainGame.scoreValues, the list WriteScoreList stores: HeaderLength header values
/// (version, group, first stage, frame count, and the split totals at 21/22, 31/32 and 41/42 as
/// high * 100,000,000 + low), then one packed input per frame. A replay loads that list back and
/// hands the inputs out again, one a played frame (Next).
/// </summary>
public sealed class Recorder
{
    public const int HeaderLength = 50;

    public List<uint> Inputs = new List<uint>();
    public int Frames;
    public StageGroup Group;
    public LevelId FirstStage;
    // Next input a replay plays.
    public int Position;

    public bool IsFinished
    {
        get
        {
            return this.Position >= this.Frames;
        }
    }

    /// <summary>
    /// Starts an empty recording of a run of the current group from the current stage.
    /// </summary>
    public void Reset()
    {
        this.Inputs.Clear();
        this.Frames = 0;
        this.Group = MainGame2.ArenaSelection;
        this.FirstStage = MainGame2.CurrentStage;
    }

    public void Record(uint input)
    {
        this.Inputs.Add(input);
        this.Frames++;
    }

    public void Rewind()
    {
        this.Position = 0;
    }

    /// <summary>
    /// The input of the next replayed frame; past the end of the recording no button is held.
    /// </summary>
    public uint Next()
    {
        if (this.IsFinished)
        {
            return 0x80800000U;
        }
        return this.Inputs[this.Position++];
    }

    /// <summary>
    /// Takes a recording from a list Commit wrote. A list that is not one (too short, or its
    /// frame count not matching its inputs) is left alone and the recording kept, and false is
    /// returned.
    /// </summary>
    public bool Load(List<uint> values)
    {
        if (values.Count < Recorder.HeaderLength || values.Count - Recorder.HeaderLength != (int)values[3])
        {
            return false;
        }
        this.Group = (StageGroup)values[1];
        this.FirstStage = (LevelId)values[2];
        this.Frames = (int)values[3];
        this.Inputs = values.GetRange(Recorder.HeaderLength, this.Frames);
        return true;
    }

    /// <summary>
    /// Runs before every save; the list is also written to the player's score-list file of the
    /// group, which a replay reads back. Nothing is written while a replay is watched or when
    /// nothing was recorded, so the values last read stay as they are.
    /// </summary>
    public void Commit()
    {
        if (this.Frames == 0 || MainGame2.IsReplay)
        {
            return;
        }
        List<uint> values = MainGame2.GameConfig.scoreValues;
        values.Clear();
        for (int i = 0; i < Recorder.HeaderLength; i++)
        {
            values.Add(0U);
        }
        values[0] = (uint)MainGame2.SaveDataVersion;
        values[1] = (uint)this.Group;
        values[2] = (uint)this.FirstStage;
        values[3] = (uint)this.Frames;
        Recorder.StoreScore(values, 21, MainGame2.SplitScore1);
        Recorder.StoreScore(values, 31, MainGame2.SplitScore2);
        Recorder.StoreScore(values, 41, MainGame2.SplitScore3);
        values.AddRange(this.Inputs);
        MainGame2.GameConfig.WriteScoreList(string.Empty);
    }

    private static void StoreScore(List<uint> values, int index, ulong score)
    {
        values[index] = (uint)(score / 100000000UL);
        values[index + 1] = (uint)(score % 100000000UL);
    }
}
