// Stand-in for the SkinnedModel library's Keyframe: one bone's local transform at one time; see README.md.
using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class Keyframe
    {
        public Keyframe(int bone, TimeSpan time, Matrix transform)
        {
            this.Bone = bone;
            this.Time = time;
            this.Transform = transform;
        }

        public int Bone { get; private set; }

        public TimeSpan Time { get; private set; }

        public Matrix Transform { get; private set; }
    }
}
