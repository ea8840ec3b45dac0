// Stand-in for the SkinnedModel library's Motiondata: a motion's list of commands; see README.md.
using System.Collections.Generic;

namespace SkinnedModel
{
    public struct Motiondata
    {
        public List<Command> command;
    }
}
