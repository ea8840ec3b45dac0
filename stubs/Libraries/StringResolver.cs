// Stand-in for the game's StringResolver: its string table is not in the repository, so nothing is decoded; each id gives its own decimal digits.
using System.Globalization;

public static class StringResolver
{
    public static string DecodeString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
