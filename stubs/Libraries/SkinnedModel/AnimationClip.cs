// Stand-in for the SkinnedModel library's AnimationClip: a duration and its keyframes sorted by time; see README.md.
using System;
using System.Collections.Generic;

namespace SkinnedModel
{
    public class AnimationClip
    {
        public AnimationClip(TimeSpan duration, List<Keyframe> keyframes)
        {
            if (keyframes == null)
            {
                throw new ArgumentNullException(nameof(keyframes));
            }
            this.Duration = duration;
            this.Keyframes = keyframes;
        }

        public TimeSpan Duration { get; private set; }

        public List<Keyframe> Keyframes { get; private set; }
    }
}
