using System;

/// <summary>
/// Contains the fields for tracking scores of different players.
/// </summary>
public struct ScoreEntry : IComparable
{
    public int Score;
    public string Name;
    public string Label;

    /// <summary>
    /// Constructor
    /// </summary>
    public ScoreEntry(int score, string name, string label)
    {
        Score = score;
        Name = name;
        Label = label;
    }

    /// <summary>
    /// Sorts through from which score is higher for ranking.
    /// </summary>
    public int CompareTo(object obj)
    {
        ScoreEntry other = (ScoreEntry)obj;
        // The reversed comparison ranks the highest first: 500 sorts before 300. An obj that is
        // not a boxed ScoreEntry throws on the cast.
        return other.Score.CompareTo(Score);
    }
}
