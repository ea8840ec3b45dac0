// Stand-in for Nuclex.Input's ExtendedPlayerIndex: the four XNA pad slots and four more; see README.md.
namespace Nuclex.Input
{
    public enum ExtendedPlayerIndex
    {
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight
    }
}
