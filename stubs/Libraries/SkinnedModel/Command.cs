// Stand-in for the SkinnedModel library's Command: one motion command's parameters; see README.md.
namespace SkinnedModel
{
    public struct Command
    {
        public int[] param;
    }
}
