// Stand-in for the SkinnedModel library's SkinningData: the skeleton, its bind poses and clips, as a skinned model's Tag; see README.md.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class SkinningData
    {
        public SkinningData(Dictionary<string, AnimationClip> animationClips, List<Matrix> bindPose, List<Matrix> inverseBindPose, List<int> skeletonHierarchy, Dictionary<string, int> boneIndices)
        {
            if (bindPose == null)
            {
                throw new ArgumentNullException(nameof(bindPose));
            }
            if (inverseBindPose == null || inverseBindPose.Count != bindPose.Count)
            {
                throw new ArgumentException("Needs one inverse bind pose per bone.", nameof(inverseBindPose));
            }
            if (skeletonHierarchy == null || skeletonHierarchy.Count != bindPose.Count)
            {
                throw new ArgumentException("Needs one parent index per bone.", nameof(skeletonHierarchy));
            }
            this.AnimationClips = animationClips ?? new Dictionary<string, AnimationClip>();
            this.BindPose = bindPose;
            this.InverseBindPose = inverseBindPose;
            this.SkeletonHierarchy = skeletonHierarchy;
            this.BoneIndices = boneIndices ?? new Dictionary<string, int>();
        }

        public Dictionary<string, AnimationClip> AnimationClips { get; private set; }

        public List<Matrix> BindPose { get; private set; }

        public List<Matrix> InverseBindPose { get; private set; }

        public List<int> SkeletonHierarchy { get; private set; }

        public Dictionary<string, int> BoneIndices { get; private set; }
    }
}
