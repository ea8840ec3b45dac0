// Stand-in for the CustomModelAnimation library's RigidAnimationPlayer: keyframes set whole bone transforms, read back by bone index; see README.md.
using System;
using Microsoft.Xna.Framework;

namespace CustomModelAnimation
{
    public class RigidAnimationPlayer : ModelAnimationPlayerBase
    {
        private readonly Matrix[] boneTransforms;

        public RigidAnimationPlayer(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }
            this.boneTransforms = new Matrix[count];
            this.InitClip();
        }

        public Matrix[] GetBoneTransforms()
        {
            return this.boneTransforms;
        }

        protected override void InitClip()
        {
            for (int bone = 0; bone < this.boneTransforms.Length; bone++)
            {
                this.boneTransforms[bone] = Matrix.Identity;
            }
        }

        protected override void SetKeyframe(ModelKeyframe keyframe)
        {
            if (keyframe.Bone >= 0 && keyframe.Bone < this.boneTransforms.Length)
            {
                this.boneTransforms[keyframe.Bone] = keyframe.Transform;
            }
        }
    }
}
