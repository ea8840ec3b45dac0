// Stand-in for the SkinnedModel library's AnimationPlayer: real keyframe playback, looping, frame-counted blending to a next clip, and bone, world and skin transforms; see README.md.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class AnimationPlayer
    {
        public SkinningData skinningDataValue;
        public Matrix[] boneTransforms;
        public Matrix[] nextboneTransforms;
        public Matrix[] worldTransforms;
        public Matrix[] skinTransforms;

        public float currentFrame;
        public float NextFrame;
        public int blendframe;
        public int currentblendframe;
        public int transX;
        public int transY;

        private AnimationClip currentClipValue;
        private TimeSpan currentTimeValue;
        private int currentKeyframe;

        private AnimationClip nextClipValue;
        private TimeSpan nextTimeValue;
        private int nextKeyframe;

        private Matrix[] blendedTransforms = new Matrix[0];

        public AnimationPlayer(SkinningData skinningData)
        {
            this.skinningDataValue = skinningData;
            // A null skinningData yields a player with no bones here, whereas the SkinnedModel
            // sample's AnimationPlayer constructor throws ArgumentNullException for it.
            int boneCount = skinningData == null ? 0 : skinningData.BindPose.Count;
            this.boneTransforms = new Matrix[boneCount];
            this.nextboneTransforms = new Matrix[boneCount];
            this.worldTransforms = new Matrix[boneCount];
            this.skinTransforms = new Matrix[boneCount];
            this.CopyBindPose(this.boneTransforms);
            this.CopyBindPose(this.nextboneTransforms);
        }

        public AnimationClip CurrentClip
        {
            get { return this.currentClipValue; }
        }

        public TimeSpan CurrentTime
        {
            get { return this.currentTimeValue; }
        }

        /// <summary>
        /// With blendFrames above zero and a clip already playing, the new clip starts as the next
        /// clip and takes over after that many UpdateWorldTransforms calls; otherwise it replaces
        /// the current clip at once.
        /// </summary>
        public void StartClip(AnimationClip clip, int blendFrames = 0)
        {
            if (clip == null)
            {
                throw new ArgumentNullException(nameof(clip));
            }
            if (blendFrames > 0 && this.currentClipValue != null)
            {
                this.nextClipValue = clip;
                this.nextTimeValue = TimeSpan.Zero;
                this.nextKeyframe = 0;
                this.NextFrame = 0f;
                this.CopyBindPose(this.nextboneTransforms);
                this.blendframe = blendFrames;
                this.currentblendframe = 0;
                return;
            }
            this.nextClipValue = null;
            this.blendframe = 0;
            this.currentblendframe = 0;
            this.MakeCurrent(clip, TimeSpan.Zero, 0, 0f);
            this.CopyBindPose(this.boneTransforms);
        }

        public void Update(TimeSpan time, bool relativeToCurrentTime, Matrix rootTransform)
        {
            this.UpdateBoneTransforms(time, relativeToCurrentTime);
            this.UpdateWorldTransforms(rootTransform, this.boneTransforms, time);
            this.UpdateSkinTransforms();
        }

        /// <summary>
        /// Advances the current clip, and the next clip while a blend runs, looping at the end of
        /// each. A frame counter reads 1 on the first update after a clip starts or loops.
        /// </summary>
        public void UpdateBoneTransforms(TimeSpan time, bool relativeToCurrentTime)
        {
            if (this.nextClipValue != null && this.blendframe > 0 && this.currentblendframe >= this.blendframe)
            {
                Array.Copy(this.nextboneTransforms, this.boneTransforms, Math.Min(this.nextboneTransforms.Length, this.boneTransforms.Length));
                this.MakeCurrent(this.nextClipValue, this.nextTimeValue, this.nextKeyframe, this.NextFrame);
                this.nextClipValue = null;
                this.blendframe = 0;
                this.currentblendframe = 0;
            }
            if (this.currentClipValue != null)
            {
                this.Advance(this.currentClipValue, ref this.currentTimeValue, ref this.currentKeyframe, ref this.currentFrame, this.boneTransforms, time, relativeToCurrentTime);
            }
            if (this.nextClipValue != null && this.currentblendframe < this.blendframe)
            {
                this.Advance(this.nextClipValue, ref this.nextTimeValue, ref this.nextKeyframe, ref this.NextFrame, this.nextboneTransforms, time, relativeToCurrentTime);
            }
        }

        /// <summary>
        /// Chains the given local transforms from the root down. While a blend runs, each bone is
        /// first mixed toward the next clip's pose by (currentblendframe + 1) / (blendframe + 1),
        /// and the call counts one blend frame; time is not needed for that count.
        /// </summary>
        public void UpdateWorldTransforms(Matrix rootTransform, Matrix[] boneTransforms, TimeSpan time)
        {
            if (boneTransforms == null)
            {
                throw new ArgumentNullException(nameof(boneTransforms));
            }
            Matrix[] local = boneTransforms;
            if (this.nextClipValue != null && this.currentblendframe < this.blendframe)
            {
                if (this.blendedTransforms.Length != boneTransforms.Length)
                {
                    this.blendedTransforms = new Matrix[boneTransforms.Length];
                }
                float amount = (this.currentblendframe + 1f) / (this.blendframe + 1f);
                int count = Math.Min(boneTransforms.Length, this.nextboneTransforms.Length);
                for (int bone = 0; bone < boneTransforms.Length; bone++)
                {
                    this.blendedTransforms[bone] = bone < count ? Blend(boneTransforms[bone], this.nextboneTransforms[bone], amount) : boneTransforms[bone];
                }
                local = this.blendedTransforms;
                this.currentblendframe++;
            }
            int boneCount = Math.Min(local.Length, this.worldTransforms.Length);
            if (boneCount == 0)
            {
                return;
            }
            List<int> hierarchy = this.skinningDataValue.SkeletonHierarchy;
            this.worldTransforms[0] = local[0] * rootTransform;
            for (int bone = 1; bone < boneCount; bone++)
            {
                int parentBone = hierarchy[bone];
                this.worldTransforms[bone] = local[bone] * this.worldTransforms[parentBone];
            }
        }

        public void UpdateSkinTransforms()
        {
            if (this.skinningDataValue == null)
            {
                return;
            }
            List<Matrix> inverseBindPose = this.skinningDataValue.InverseBindPose;
            int boneCount = Math.Min(this.skinTransforms.Length, Math.Min(this.worldTransforms.Length, inverseBindPose.Count));
            for (int bone = 0; bone < boneCount; bone++)
            {
                this.skinTransforms[bone] = inverseBindPose[bone] * this.worldTransforms[bone];
            }
        }

        public Matrix[] GetBoneTransforms()
        {
            return this.boneTransforms;
        }

        public Matrix[] GetNextBoneTransforms()
        {
            return this.nextboneTransforms;
        }

        public Matrix[] GetWorldTransforms()
        {
            return this.worldTransforms;
        }

        public Matrix[] GetSkinTransforms()
        {
            return this.skinTransforms;
        }

        private void MakeCurrent(AnimationClip clip, TimeSpan time, int keyframe, float frame)
        {
            this.currentClipValue = clip;
            this.currentTimeValue = time;
            this.currentKeyframe = keyframe;
            this.currentFrame = frame;
            this.transX = Moves(clip, 0, true) ? 1 : 0;
            this.transY = Moves(clip, 1, false) ? 1 : 0;
        }

        private void Advance(AnimationClip clip, ref TimeSpan clipTime, ref int keyframe, ref float frame, Matrix[] pose, TimeSpan time, bool relativeToCurrentTime)
        {
            if (relativeToCurrentTime)
            {
                time += clipTime;
            }
            if (time < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(time));
            }
            bool restarted = frame == 0f || time < clipTime;
            if (clip.Duration <= TimeSpan.Zero)
            {
                time = TimeSpan.Zero;
            }
            else if (time >= clip.Duration)
            {
                time = TimeSpan.FromTicks(time.Ticks % clip.Duration.Ticks);
                restarted = true;
            }
            if (restarted)
            {
                keyframe = 0;
                this.CopyBindPose(pose);
            }
            clipTime = time;
            List<Keyframe> keyframes = clip.Keyframes;
            while (keyframe < keyframes.Count && keyframes[keyframe].Time <= time)
            {
                Keyframe key = keyframes[keyframe];
                if (key.Bone >= 0 && key.Bone < pose.Length)
                {
                    pose[key.Bone] = key.Transform;
                }
                keyframe++;
            }
            frame = restarted ? 1f : frame + 1f;
        }

        private void CopyBindPose(Matrix[] pose)
        {
            if (this.skinningDataValue == null || pose == null)
            {
                return;
            }
            int count = Math.Min(pose.Length, this.skinningDataValue.BindPose.Count);
            this.skinningDataValue.BindPose.CopyTo(0, pose, 0, count);
        }

        private static bool Moves(AnimationClip clip, int bone, bool alongX)
        {
            bool seen = false;
            float first = 0f;
            foreach (Keyframe key in clip.Keyframes)
            {
                if (key.Bone != bone)
                {
                    continue;
                }
                Vector3 translation = key.Transform.Translation;
                float value = alongX ? translation.X : translation.Y;
                if (!seen)
                {
                    first = value;
                    seen = true;
                }
                else if (value != first)
                {
                    return true;
                }
            }
            return false;
        }

        private static Matrix Blend(Matrix from, Matrix to, float amount)
        {
            Vector3 fromScale;
            Quaternion fromRotation;
            Vector3 fromTranslation;
            Vector3 toScale;
            Quaternion toRotation;
            Vector3 toTranslation;
            if (!from.Decompose(out fromScale, out fromRotation, out fromTranslation) || !to.Decompose(out toScale, out toRotation, out toTranslation))
            {
                return amount < 0.5f ? from : to;
            }
            Vector3 scale = Vector3.Lerp(fromScale, toScale, amount);
            Quaternion rotation = Quaternion.Slerp(fromRotation, toRotation, amount);
            Vector3 translation = Vector3.Lerp(fromTranslation, toTranslation, amount);
            return Matrix.CreateScale(scale) * Matrix.CreateFromQuaternion(rotation) * Matrix.CreateTranslation(translation);
        }
    }
}
