// Stand-in for XNA 4.0's Microsoft.Xna.Framework.ContainmentType (plain enum); see README.md.
namespace Microsoft.Xna.Framework
{
    public enum ContainmentType
    {
        Disjoint,
        Contains,
        Intersects
    }
}
