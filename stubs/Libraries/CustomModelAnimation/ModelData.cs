// Stand-in for the CustomModelAnimation library's ModelData: an animated model's clips by name, as its Tag; see README.md.
using System.Collections.Generic;

namespace CustomModelAnimation
{
    public class ModelData
    {
        public ModelData(Dictionary<string, ModelAnimationClip> modelAnimationClips)
        {
            this.ModelAnimationClips = modelAnimationClips;
        }

        public Dictionary<string, ModelAnimationClip> ModelAnimationClips { get; private set; }
    }
}
