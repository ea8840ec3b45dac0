// Stand-in for the CustomModelAnimation library's ModelAnimationClip: a duration and its keyframes sorted by time; see README.md.
using System;
using System.Collections.Generic;

namespace CustomModelAnimation
{
    public class ModelAnimationClip
    {
        public ModelAnimationClip(TimeSpan duration, List<ModelKeyframe> keyframes)
        {
            if (keyframes == null)
            {
                throw new ArgumentNullException(nameof(keyframes));
            }
            this.Duration = duration;
            this.Keyframes = keyframes;
        }

        public TimeSpan Duration { get; private set; }

        public List<ModelKeyframe> Keyframes { get; private set; }
    }
}
