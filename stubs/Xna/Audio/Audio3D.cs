// Stand-in for XNA 4.0's AudioListener, AudioEmitter and SoundEffectInstance: plain state holders, no sound; see README.md.
using System;

namespace Microsoft.Xna.Framework.Audio
{
    public class AudioListener
    {
        public AudioListener()
        {
            Forward = Vector3.Forward;
            Up = Vector3.Up;
        }

        public Vector3 Position { get; set; }

        public Vector3 Forward { get; set; }

        public Vector3 Up { get; set; }
    }

    public class AudioEmitter
    {
        public AudioEmitter()
        {
            Forward = Vector3.Forward;
            Up = Vector3.Up;
        }

        public Vector3 Position { get; set; }

        public Vector3 Forward { get; set; }

        public Vector3 Up { get; set; }

    }

    public enum SoundState
    {
        Playing,
        Paused,
        Stopped
    }

    public class SoundEffectInstance : IDisposable
    {
        internal SoundEffectInstance()
        {
            State = SoundState.Stopped;
        }

        public SoundState State { get; private set; }

        public bool IsDisposed { get; private set; }

        public void Play()
        {
            State = SoundState.Playing;
        }

        public void Pause()
        {
            if (State == SoundState.Playing)
            {
                State = SoundState.Paused;
            }
        }

        public void Resume()
        {
            State = SoundState.Playing;
        }

        public void Stop()
        {
            State = SoundState.Stopped;
        }

        public void Dispose()
        {
            State = SoundState.Stopped;
            IsDisposed = true;
        }
    }
}
