// Stand-in for the CustomModelAnimation library's ModelAnimationPlayerBase: real keyframe playback of one clip, once through, then Completed; see README.md.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace CustomModelAnimation
{
    public abstract class ModelAnimationPlayerBase
    {
        public bool isplaying;

        private ModelAnimationClip clip;
        private float playbackRate = 1f;
        private TimeSpan position;
        private int keyframeIndex;

        public event EventHandler Completed;

        /// <summary>
        /// Plays clip from startTime at playbackRate until its end; a null clip stops playback.
        /// </summary>
        public void StartClip(ModelAnimationClip clip, float playbackRate, TimeSpan startTime)
        {
            if (playbackRate < 0f)
            {
                throw new ArgumentOutOfRangeException(nameof(playbackRate));
            }
            this.clip = clip;
            this.playbackRate = playbackRate;
            this.position = TimeSpan.Zero;
            this.keyframeIndex = 0;
            this.InitClip();
            if (clip == null)
            {
                this.isplaying = false;
                return;
            }
            this.isplaying = true;
            this.position = startTime < TimeSpan.Zero ? TimeSpan.Zero : startTime;
            this.ApplyKeyframes(false);
        }

        /// <summary>
        /// Moves on by the elapsed game time times the playback rate. Reaching the end applies the
        /// last keyframes, stops playback and raises Completed.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (!this.isplaying || this.clip == null)
            {
                return;
            }
            long step = (long)(gameTime.ElapsedGameTime.Ticks * (double)this.playbackRate);
            this.position += TimeSpan.FromTicks(step);
            bool finished = this.position >= this.clip.Duration;
            if (finished)
            {
                this.position = this.clip.Duration;
            }
            this.ApplyKeyframes(finished);
            if (finished)
            {
                this.isplaying = false;
                this.Completed?.Invoke(this, EventArgs.Empty);
            }
        }

        protected abstract void InitClip();

        protected abstract void SetKeyframe(ModelKeyframe keyframe);

        private void ApplyKeyframes(bool all)
        {
            List<ModelKeyframe> keyframes = this.clip.Keyframes;
            while (this.keyframeIndex < keyframes.Count && (all || keyframes[this.keyframeIndex].Time <= this.position))
            {
                this.SetKeyframe(keyframes[this.keyframeIndex]);
                this.keyframeIndex++;
            }
        }
    }
}
