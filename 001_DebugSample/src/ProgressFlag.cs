/// <summary>
/// One of the 25 progress flags of AchievementTable.ProgressFlags, by index.
/// </summary>
public enum ProgressFlag
{
}
