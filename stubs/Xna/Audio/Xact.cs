// Stand-in for XNA 4.0's XACT audio (AudioEngine, WaveBank, SoundBank, Cue, AudioCategory, AudioStopOptions): plays no sound but keeps the state callers read back; see README.md.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions
    {
        AsAuthored,
        Immediate
    }

    public class AudioEngine : IDisposable
    {
        private readonly Dictionary<string, AudioCategory.State> categories = new Dictionary<string, AudioCategory.State>();

        public AudioEngine(string settingsFile)
        {
            if (string.IsNullOrEmpty(settingsFile))
            {
                throw new ArgumentNullException(nameof(settingsFile));
            }
        }

        public bool IsDisposed { get; private set; }

        public AudioCategory GetCategory(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            AudioCategory.State state;
            if (!categories.TryGetValue(name, out state))
            {
                state = new AudioCategory.State(name);
                categories.Add(name, state);
            }
            return new AudioCategory(state);
        }

        public void Update()
        {
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    public struct AudioCategory : IEquatable<AudioCategory>
    {
        private readonly State state;

        internal AudioCategory(State state)
        {
            this.state = state;
        }

        public string Name
        {
            get { return state.Name; }
        }

        internal float Volume
        {
            get { return state.Volume; }
        }

        public void SetVolume(float volume)
        {
            if (volume < 0f)
            {
                throw new ArgumentOutOfRangeException(nameof(volume));
            }
            state.Volume = volume;
        }

        public bool Equals(AudioCategory other)
        {
            return state == other.state;
        }

        public override bool Equals(object obj)
        {
            return obj is AudioCategory && Equals((AudioCategory)obj);
        }

        public override int GetHashCode()
        {
            return state == null ? 0 : state.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        internal sealed class State
        {
            public State(string name)
            {
                Name = name;
                Volume = 1f;
            }

            public string Name { get; private set; }

            public float Volume { get; set; }
        }
    }

    public class WaveBank : IDisposable
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
            if (audioEngine == null)
            {
                throw new ArgumentNullException(nameof(audioEngine));
            }
        }

        public WaveBank(AudioEngine audioEngine, string streamingWaveBankFilename, int offset, short packetsize)
            : this(audioEngine, streamingWaveBankFilename)
        {
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    public class SoundBank : IDisposable
    {
        public SoundBank(AudioEngine audioEngine, string filename)
        {
            if (audioEngine == null)
            {
                throw new ArgumentNullException(nameof(audioEngine));
            }
        }

        public bool IsDisposed { get; private set; }

        public Cue GetCue(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            return new Cue(name);
        }

        public void PlayCue(string name)
        {
            GetCue(name).Play();
        }

        public void PlayCue(string name, AudioListener listener, AudioEmitter emitter)
        {
            Cue cue = GetCue(name);
            cue.Apply3D(listener, emitter);
            cue.Play();
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    public sealed class Cue : IDisposable
    {
        private readonly Dictionary<string, float> variables = new Dictionary<string, float>();
        private bool played;

        internal Cue(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool IsPrepared
        {
            get { return !played && !IsDisposed; }
        }

        public bool IsPlaying { get; private set; }

        public bool IsPaused { get; private set; }

        public bool IsStopped
        {
            get { return played && !IsPlaying; }
        }

        public bool IsDisposed { get; private set; }

        public void Play()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(Name);
            }
            if (played)
            {
                throw new InvalidOperationException("This cue has already been played; get a new cue from the sound bank.");
            }
            played = true;
            IsPlaying = true;
        }

        public void Pause()
        {
            if (IsPlaying)
            {
                IsPaused = true;
            }
        }

        public void Resume()
        {
            IsPaused = false;
        }

        public void Stop(AudioStopOptions options)
        {
            if (!played)
            {
                played = true;
            }
            IsPlaying = false;
            IsPaused = false;
        }

        public void SetVariable(string name, float value)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            variables[name] = value;
        }

        public float GetVariable(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            float value;
            variables.TryGetValue(name, out value);
            return value;
        }

        public void Apply3D(AudioListener listener, AudioEmitter emitter)
        {
            if (listener == null)
            {
                throw new ArgumentNullException(nameof(listener));
            }
            if (emitter == null)
            {
                throw new ArgumentNullException(nameof(emitter));
            }
        }

        public void Dispose()
        {
            IsPlaying = false;
            IsPaused = false;
            IsDisposed = true;
        }
    }
}
