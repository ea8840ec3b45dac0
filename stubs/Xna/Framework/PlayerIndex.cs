// Stand-in for XNA 4.0's Microsoft.Xna.Framework.PlayerIndex (plain enum); see README.md.
namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four
    }
}
