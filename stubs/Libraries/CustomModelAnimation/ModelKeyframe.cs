// Stand-in for the CustomModelAnimation library's ModelKeyframe: one bone's transform at one time; see README.md.
using System;
using Microsoft.Xna.Framework;

namespace CustomModelAnimation
{
    public class ModelKeyframe
    {
        public ModelKeyframe(int bone, TimeSpan time, Matrix transform)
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
