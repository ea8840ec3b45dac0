// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Media namespace: the game only imports it, so only MediaState is present; see README.md.
namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState
    {
        Stopped,
        Playing,
        Paused
    }
}
