/*
 * Drives all game audio through one XACT engine, sound bank and a few long-lived cues. LoadAudio
 * must run first, because every other method reads the engine, bank, categories or cues it
 * assigns. UpdateAudio is the per-frame step: it caches the config volumes, places the listener
 * and ListenerEmitter, and plays the cues that other code requested through the Pending flags and
 * counters. It finishes with Engine.Update. Most Play methods move the one shared SourceEmitter
 * just before their PlayCue, so a sound's position is whatever the last writer set. Music always
 * goes through CurrentBgm, which each Play*Bgm method replaces with a fresh cue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

public sealed class SoundManager
{
    /// <summary>
    /// Created first in LoadAudio, since the wave banks, sound bank and categories are all built
    /// from it; UpdateAudio calls its Update as its final step.
    /// </summary>
    public AudioEngine Engine;

    /// <summary>
    /// Every cue, held or fire-and-forget, comes from this bank.
    /// </summary>
    public SoundBank SoundBank;

    public WaveBank MainWaveBank;

    /// <summary>
    /// Opened as a streaming bank with offset 0 and packet size 64.
    /// </summary>
    public WaveBank StreamingWaveBank;

    public AudioEngine BackupEngine;

    public SoundBank BackupSoundBank;

    public WaveBank BackupWaveBank;

    /// <summary>
    /// LoadAudio and ApplyVolumes set MusicCategory and AmbientCategory to the BGM volume times
    /// master, and SeCategory to the SE volume times master. The level and scale setters below
    /// change only AmbientCategory and SeCategory.
    /// </summary>
    public AudioCategory MusicCategory;

    public AudioCategory AmbientCategory;

    public AudioCategory SeCategory;

    public float VolumeScale = 1f;

    /// <summary>
    /// Recomputed on every UpdateAudio from config, SE times master, so it stays 0 until the first
    /// UpdateAudio; a Play*Bgm call made before then sets SeCategory to 0.
    /// </summary>
    public float SeVolume;

    /// <summary>
    /// Recomputed on every UpdateAudio, BGM times master; for example 0.8 and 0.5 give 0.4. Until
    /// the first UpdateAudio it is 0, and the Play*Bgm methods copy it into the music categories.
    /// </summary>
    public float BgmVolume;

    /// <summary>
    /// The single music cue. PlayTitleBgm, PlaySceneBgm, PlayStageBgm and PlayStageBgmVariant pause
    /// it before replacing it; PlayResultBgm and PlayGameOverBgm replace the reference without
    /// touching the previous cue.
    /// </summary>
    public Cue CurrentBgm;

    /// <summary>
    /// Player X divided by 22 and clamped to [-1, 1] on each UpdateAudio; X = 11 gives 0.5 and X =
    /// -44 gives -2, clamped to -1.
    /// </summary>
    private float emitterPan;

    /// <summary>
    /// Reset by each UpdateAudio to the origin, facing +Z with Y up, so +Z positions are in front
    /// of it.
    /// </summary>
    public AudioListener Listener;

    /// <summary>
    /// Shared by nearly every positional cue. Callers overwrite Position and then play, so nothing
    /// here remembers an earlier position except ShotPosition.
    /// </summary>
    public AudioEmitter SourceEmitter;

    /// <summary>
    /// Set by each UpdateAudio to the player anchor mirrored in X and Z with Y flattened to 0; the
    /// start, hit, death and side cues play from it.
    /// </summary>
    public AudioEmitter ListenerEmitter;

    public SoundEffectInstance EffectInstance;

    /// <summary>
    /// PauseCueOne, PauseCueTwo, PauseCueThree and PauseCueSix are fetched in LoadAudio, paused and
    /// resumed by SetCuesPaused, and stopped by StopAllSounds.
    /// </summary>
    public Cue PauseCueOne;

    public Cue PauseCueTwo;

    public Cue PauseCueThree;

    /// <summary>
    /// Started by PlayLoopCue only while not playing, with a fresh cue from the bank each time;
    /// SetCuesPaused and StopAllSounds act on whatever instance it holds.
    /// </summary>
    public Cue EngineLoopCue;

    /// <summary>
    /// Restarted by UpdateAudio with a fresh cue whenever ChallengeLoopActive is true and it is not
    /// playing, and stopped at once when the flag is false.
    /// </summary>
    public Cue ChallengeLoopCue;

    public Cue PauseCueSix;

    /// <summary>
    /// ThirdEffectCue, FirstEffectCue, SecondEffectCue and FourthEffectCue hold the cue started by
    /// the latest matching Play*Effect call.
    /// </summary>
    public Cue ThirdEffectCue;

    public Cue FirstEffectCue;

    public Cue SecondEffectCue;

    public Cue UnusedCueA;

    public Cue FourthEffectCue;

    /// <summary>
    /// Frames left in the delayed burst that PlayCueById case 26 starts at 26; counted down by
    /// UpdateAudio only while not paused.
    /// </summary>
    public int ShotDelayFrames;

    /// <summary>
    /// Snapshot of SourceEmitter taken when the burst is requested, because other cues overwrite
    /// SourceEmitter during the roughly 25 frames of the burst.
    /// </summary>
    public Vector3 ShotPosition;

    /// <summary>
    /// Request flag; UpdateAudio plays the cue at most once and clears the flag on the same call.
    /// </summary>
    public bool PendingStartCue;

    /// <summary>
    /// Counted down toward 0 by UpdateAudio each call.
    /// </summary>
    public int CueCooldown;

    /// <summary>
    /// Wraps within 0 to 10 as UpdateAudio applies left and right presses.
    /// </summary>
    public int MenuIndex;

    /// <summary>
    /// Set only after every cue in LoadAudio has been fetched.
    /// </summary>
    public bool IsInitialized;

    /// <summary>
    /// PendingHitCue, PendingFireCue and PendingDeathCue are one-frame requests. UpdateAudio clears
    /// each even while SoundEnabled is false, so a request made while sound is disabled is lost
    /// rather than held.
    /// </summary>
    public bool PendingHitCue;

    public bool PendingFireCue;

    public bool PendingDeathCue;

    /// <summary>
    /// Gates the pending start, hit, fire and death cues and PlaySideCue; PendingFinalCue and the
    /// other Play methods do not read it.
    /// </summary>
    public bool SoundEnabled = true;

    /// <summary>
    /// Set to 60 by PlayThrottledOriginCue. UpdateAudio counts it down even while paused.
    /// </summary>
    public int EffectCooldown;

    /// <summary>
    /// Set to 30 by PlayCooledCue and decremented once per UpdateAudio.
    /// </summary>
    public int RepeatCooldown;

    /// <summary>
    /// Flipped on each PlayAlternatingCue call to choose the side.
    /// </summary>
    public bool StereoFlip;

    /// <summary>
    /// Read by UpdateAudio to keep ChallengeLoopCue running or stop it; StopAllSounds clears it.
    /// </summary>
    public bool ChallengeLoopActive;

    public bool IsMuted;

    /// <summary>
    /// Played by UpdateAudio without the SoundEnabled, replay or silence checks the other cues use.
    /// </summary>
    public bool PendingFinalCue;

    /// <summary>
    /// Cleared when play returns to the title.
    /// </summary>
    public bool StageMusicPlaying;

    public bool BossMusicPlaying;

    /// <summary>
    /// While false the title music is not started.
    /// </summary>
    public bool MusicEnabled = true;

    /// <summary>
    /// While false the screens' countdown tick is silent.
    /// </summary>
    public bool TickEnabled = true;

    /// <summary>
    /// The emitter the one-shot cues play from; the same object as SourceEmitter.
    /// </summary>
    public AudioEmitter Emitter
    {
        // Reads the field on each access, so after ResetEmitters it returns the new emitter, not
        // the one that existed when a caller first read it.
        get
        {
            return SourceEmitter;
        }
    }

    /// <summary>
    /// The listener and both emitters exist from construction, so their positions can be set before
    /// LoadAudio; the audio engine and bank do not.
    /// </summary>
    public SoundManager()
    {
        Listener = new AudioListener();
        SourceEmitter = new AudioEmitter();
        ListenerEmitter = new AudioEmitter();
    }

    public void LoadAudio(ContentManager content)
    {
        // Decoded resource names are passed straight to the XACT constructors; the engine must
        // exist before the banks and categories that reference it.
        Engine = new AudioEngine(StringResolver.DecodeString(1182650913));
        MainWaveBank = new WaveBank(Engine, StringResolver.DecodeString(1182650935));
        StreamingWaveBank = new WaveBank(Engine, StringResolver.DecodeString(1182650965), 0, 64);
        SoundBank = new SoundBank(Engine, StringResolver.DecodeString(1182650994));
        MusicCategory = Engine.GetCategory(StringResolver.DecodeString(1182609229));
        AmbientCategory = Engine.GetCategory(StringResolver.DecodeString(1182651028));
        SeCategory = Engine.GetCategory(StringResolver.DecodeString(1182651040));
        // Category volume is the config value times master; with VOLUME_BGM 0.6 and VOLUME_MASTER
        // 0.5 music plays at 0.3.
        MusicCategory.SetVolume(MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER);
        AmbientCategory.SetVolume(MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER);
        SeCategory.SetVolume(MainGame2.GameConfig.config.VOLUME_SE * MainGame2.GameConfig.config.VOLUME_MASTER);
        Engine.Update();
        // CurrentBgm gets a cue here but is not played. The Play*Bgm methods read
        // CurrentBgm.IsPlaying before replacing it, so it must already be non-null.
        CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651051));
        EngineLoopCue = SoundBank.GetCue(StringResolver.DecodeString(1182651063));
        PauseCueThree = SoundBank.GetCue(StringResolver.DecodeString(1182628618));
        PauseCueOne = SoundBank.GetCue(StringResolver.DecodeString(1182628632));
        PauseCueTwo = SoundBank.GetCue(StringResolver.DecodeString(1182628653));
        ChallengeLoopCue = SoundBank.GetCue(StringResolver.DecodeString(1182651078));
        PauseCueSix = SoundBank.GetCue(StringResolver.DecodeString(1182651097));
        Listener.Position = Vector3.Zero;
        IsInitialized = true;
    }

    /// <summary>
    /// Replaces all three objects with fresh ones carrying default settings until the next
    /// UpdateAudio sets the listener and ListenerEmitter again. Code that kept the old objects, for
    /// example from an earlier Emitter read, still holds them.
    /// </summary>
    public void ResetEmitters(ContentManager content)
    {
        Listener = new AudioListener();
        SourceEmitter = new AudioEmitter();
        ListenerEmitter = new AudioEmitter();
    }

    public void UpdateAudio()
    {
        MainGame2.UpdateCheckpoint = 46;
        // Only the cached values are refreshed here; the categories themselves change only through
        // ApplyVolumes, UpdateVolume or the level, scale and Play*Bgm methods.
        BgmVolume = MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER;
        SeVolume = MainGame2.GameConfig.config.VOLUME_SE * MainGame2.GameConfig.config.VOLUME_MASTER;
        Listener.Position = Vector3.Zero;
        Listener.Up = Vector3.Up;
        Listener.Forward = Vector3.UnitZ;
        // The anchor is mirrored in X and Z and dropped to Y = 0; an anchor of (3, 5, -2) puts the
        // emitter at (-3, 0, 2).
        ListenerEmitter.Position = new Vector3(-MainGame2.PlayerCraft.anchorPosition.X, 0f, -MainGame2.PlayerCraft.anchorPosition.Z);
        emitterPan = MainGame2.PlayerCraft.position.X / 22f;
        emitterPan = MathHelper.Clamp(emitterPan, -1f, 1f);
        // The step happens only when the press count equals 1, so holding a direction moves the
        // index once rather than every frame.
        if (MainGame2.PadInput.LeftFrames == 1)
        {
            MenuIndex--;
        }
        if (MainGame2.PadInput.RightFrames == 1)
        {
            MenuIndex++;
        }
        // Wraps at both ends: right from 10 gives 11, then 0; left from 0 gives -1, then 10.
        if (MenuIndex > 10)
        {
            MenuIndex = 0;
        }
        if (MenuIndex < 0)
        {
            MenuIndex = 10;
        }
        // Runs whether or not the game is paused, so PlayCooledCue's 30-frame wait can expire
        // during a pause.
        if (RepeatCooldown > 0)
        {
            RepeatCooldown--;
        }
        if (ChallengeLoopActive)
        {
            if (!ChallengeLoopCue.IsPlaying)
            {
                // A fresh cue is taken from the bank each time the loop ends. It plays from (0, 0,
                // 2), two units in front of the listener, and this write also moves the shared
                // SourceEmitter.
                ChallengeLoopCue = MainGame2.Audio.SoundBank.GetCue(StringResolver.DecodeString(1182651078));
                SourceEmitter.Position = new Vector3(0f, 0f, 2f);
                ChallengeLoopCue.Apply3D(Listener, SourceEmitter);
                ChallengeLoopCue.Play();
            }
        }
        else if (ChallengeLoopCue.IsPlaying)
        {
            ChallengeLoopCue.Stop(AudioStopOptions.Immediate);
        }
        if (PendingStartCue)
        {
            // Plays only on frames where InGameFrames is odd. The request is cleared either way, so a
            // request on an even frame is dropped, not delayed.
            if (MainGame2.InGameFrames % 2 == 1 && SoundEnabled)
            {
                SourceEmitter.Position = MainGame2.PlayerCraft.anchorPosition;
                SoundBank.GetCue(StringResolver.DecodeString(1182651114)).Stop(AudioStopOptions.Immediate);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651114), Listener, ListenerEmitter);
            }
            PendingStartCue = false;
        }
        // Unlike the start cue, this request has no odd-frame condition and plays on the first
        // UpdateAudio after it is set.
        if (PendingHitCue)
        {
            if (SoundEnabled)
            {
                SourceEmitter.Position = MainGame2.PlayerCraft.anchorPosition;
                SoundBank.GetCue(StringResolver.DecodeString(1182651133)).Stop(AudioStopOptions.Immediate);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651133), Listener, ListenerEmitter);
            }
            PendingHitCue = false;
        }
        if (PendingFireCue)
        {
            if (SoundEnabled)
            {
                // Plays from SourceEmitter wherever it was last placed, since this branch does not
                // position it.
                SoundBank.GetCue(StringResolver.DecodeString(1182651147)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651147), Listener, SourceEmitter);
            }
            PendingFireCue = false;
        }
        if (PendingDeathCue)
        {
            if (SoundEnabled)
            {
                SourceEmitter.Position = MainGame2.PlayerCraft.anchorPosition;
                // Plays the same bank cue as PlayCueFromRight, through ListenerEmitter.
                SoundBank.GetCue(StringResolver.DecodeString(1182651162)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651162), Listener, ListenerEmitter);
            }
            PendingDeathCue = false;
        }
        // Counts down only while IsPaused is false, so the burst freezes and later resumes. Case 26 of
        // PlayCueById sets 26, so the cue plays when the counter reaches 25, 19, 13, 7 and 1: five
        // plays, six frames apart.
        if (ShotDelayFrames > 0 && !MainGame2.IsPaused)
        {
            ShotDelayFrames--;
            if (ShotDelayFrames % 6 == 1)
            {
                // The burst uses the snapshot in ShotPosition, so each of its five plays sits
                // where the request was made. It plays the same cue as PlayPulseCue and
                // PlayCueById case 27.
                SourceEmitter.Position = ShotPosition;
                SoundBank.GetCue(StringResolver.DecodeString(1182651179)).Stop(AudioStopOptions.Immediate);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651179), Listener, SourceEmitter);
            }
        }
        // Decremented even while paused, whereas PlayThrottledOriginCue refuses to start while
        // paused.
        if (EffectCooldown > 0)
        {
            EffectCooldown--;
        }
        if (CueCooldown > 0)
        {
            CueCooldown--;
        }
        // Plays once for each frame in which CueTriggerA or CueTriggerB rose above the values saved on the previous
        // frame. The saved values are refreshed every frame even when RunState.eci blocks the cue, so a
        // rise during that time is never played afterwards.
        if (MainGame2.ScreenComponent.CueTriggerA > MainGame2.ScreenComponent.LastCueTriggerA || MainGame2.ScreenComponent.CueTriggerB > MainGame2.ScreenComponent.LastCueTriggerB)
        {
            if (!MainGame2.RunState.eci)
            {
                // These cues are placed at the origin, so they sound centred on the listener.
                SourceEmitter.Position = Vector3.Zero;
                SoundBank.PlayCue(StringResolver.DecodeString(1182651197), Listener, SourceEmitter);
            }
        }
        MainGame2.ScreenComponent.LastCueTriggerA = MainGame2.ScreenComponent.CueTriggerA;
        MainGame2.ScreenComponent.LastCueTriggerB = MainGame2.ScreenComponent.CueTriggerB;
        if (PendingFinalCue)
        {
            // Runs after the trigger comparison, so this cue and the trigger cue can both start in
            // the same UpdateAudio.
            SourceEmitter.Position = Vector3.Zero;
            SoundBank.PlayCue(StringResolver.DecodeString(1182651215), Listener, SourceEmitter);
            PendingFinalCue = false;
        }
        // Engine.Update comes last so that it runs after every cue queued earlier in this call.
        Engine.Update();
    }

    public void SetEmitterPan(Vector3 position)
    {
        // X is divided by 22 but not clamped, unlike emitterPan; X = 44 places the emitter at (2,
        // 0, 0.1). The 0.1 keeps it just in front of the listener.
        SourceEmitter.Position = new Vector3(position.X / 22f, 0f, 0.1f);
    }

    /// <summary>
    /// Needed after any config volume change, because UpdateAudio only refreshes the cached
    /// BgmVolume and SeVolume.
    /// </summary>
    public void ApplyVolumes()
    {
        MusicCategory.SetVolume(MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER);
        AmbientCategory.SetVolume(MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER);
        SeCategory.SetVolume(MainGame2.GameConfig.config.VOLUME_SE * MainGame2.GameConfig.config.VOLUME_MASTER);
    }

    /// <summary>
    /// Scales from the cached volumes at 0.02 per level: level 50 gives the full cached volume, 25
    /// gives half, and values above 50 exceed it. MusicCategory is left untouched.
    /// </summary>
    public void SetVolumeLevel(int level)
    {
        AmbientCategory.SetVolume(level * 0.02f * BgmVolume);
        SeCategory.SetVolume(level * 0.02f * SeVolume);
    }

    /// <summary>
    /// Same as SetVolumeLevel but at 0.01 per level, so level 100 is the full cached volume and 50
    /// is half.
    /// </summary>
    public void SetVolumeLevelFine(int level)
    {
        AmbientCategory.SetVolume(level * 0.01f * BgmVolume);
        SeCategory.SetVolume(level * 0.01f * SeVolume);
    }

    /// <summary>
    /// Fades only AmbientCategory, at 0.01 per level; effects and MusicCategory keep their volume.
    /// </summary>
    public void SetBgmVolumeLevel(int level)
    {
        AmbientCategory.SetVolume(level * 0.01f * BgmVolume);
    }

    /// <summary>
    /// Scale 1 gives the cached BGM volume and 0.5 half; only AmbientCategory changes.
    /// </summary>
    public void SetBgmVolumeScale(float scale)
    {
        AmbientCategory.SetVolume(scale * BgmVolume);
    }

    /// <summary>
    /// Resets all three categories to the cached volumes, undoing any fade. The previous cue is
    /// paused, not stopped, and a new cue is fetched, so the title music starts from its beginning.
    /// </summary>
    public void PlayTitleBgm()
    {
        MusicCategory.SetVolume(BgmVolume);
        AmbientCategory.SetVolume(BgmVolume);
        SeCategory.SetVolume(SeVolume);
        if (CurrentBgm.IsPlaying)
        {
            CurrentBgm.Pause();
        }
        CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651051));
        CurrentBgm.Play();
    }

    public void PauseBgm()
    {
        if (CurrentBgm.IsPlaying)
        {
            CurrentBgm.Pause();
        }
    }

    /// <summary>
    /// Chooses by CurrentPhase: GAMEOVER gets the same cue as PlayGameOverBgm, and every other
    /// phase, listed or not, gets the title cue.
    /// </summary>
    public void PlaySceneBgm()
    {
        MusicCategory.SetVolume(BgmVolume);
        AmbientCategory.SetVolume(BgmVolume);
        SeCategory.SetVolume(SeVolume);
        if (CurrentBgm.IsPlaying)
        {
            CurrentBgm.Pause();
        }
        switch (MainGame2.CurrentPhase)
        {
            case GameScene.PRETITLE:
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651051));
                break;
            case GameScene.TITLE:
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651051));
                break;
            case GameScene.GAMEOVER:
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182628581));
                break;
            case GameScene.RANKING:
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651051));
                break;
            default:
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651051));
                break;
        }
        CurrentBgm.Play();
    }

    /// <summary>
    /// Fetches the cue that PlayStageBgm uses for the challenge group; it neither pauses the
    /// previous CurrentBgm nor checks whether it is playing.
    /// </summary>
    public void PlayResultBgm()
    {
        MusicCategory.SetVolume(BgmVolume);
        AmbientCategory.SetVolume(BgmVolume);
        SeCategory.SetVolume(SeVolume);
        CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182625272));
        CurrentBgm.Play();
    }

    public void PlayStageBgm()
    {
        MusicCategory.SetVolume(BgmVolume);
        AmbientCategory.SetVolume(BgmVolume);
        SeCategory.SetVolume(SeVolume);
        if (CurrentBgm.IsPlaying)
        {
            CurrentBgm.Pause();
        }
        // The challenge group gets the same cue as PlayResultBgm. Every other selection gets one
        // stage cue, since both CurrentMenu branches fetch the same name.
        if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
        {
            CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182625272));
        }
        else
        {
            MainStage currentMenu = MainGame2.CurrentMenu;
            if (currentMenu == MainStage.STAGE2)
            {
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651231));
            }
            else
            {
                CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651231));
            }
        }
        CurrentBgm.Play();
    }

    /// <summary>
    /// Like PlayStageBgm but with a different cue and no challenge-group branch; both CurrentMenu
    /// branches fetch the same name.
    /// </summary>
    public void PlayStageBgmVariant()
    {
        MusicCategory.SetVolume(BgmVolume);
        AmbientCategory.SetVolume(BgmVolume);
        SeCategory.SetVolume(SeVolume);
        if (CurrentBgm.IsPlaying)
        {
            CurrentBgm.Pause();
        }
        MainStage currentMenu = MainGame2.CurrentMenu;
        if (currentMenu == MainStage.STAGE2)
        {
            CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651245));
        }
        else
        {
            CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182651245));
        }
        CurrentBgm.Play();
    }

    /// <summary>
    /// Can be called every frame: it pauses only cues that are playing and resumes only cues that
    /// are paused. CurrentBgm is not in the list, so music keeps playing during a pause.
    /// </summary>
    public void SetCuesPaused()
    {
        if (MainGame2.IsPaused)
        {
            if (EngineLoopCue.IsPlaying)
            {
                EngineLoopCue.Pause();
            }
            if (PauseCueThree.IsPlaying)
            {
                PauseCueThree.Pause();
            }
            if (PauseCueOne.IsPlaying)
            {
                PauseCueOne.Pause();
            }
            if (PauseCueTwo.IsPlaying)
            {
                PauseCueTwo.Pause();
            }
            if (ChallengeLoopCue.IsPlaying)
            {
                ChallengeLoopCue.Pause();
            }
            if (PauseCueSix.IsPlaying)
            {
                PauseCueSix.Pause();
            }
        }
        if (!MainGame2.IsPaused)
        {
            if (EngineLoopCue.IsPaused)
            {
                EngineLoopCue.Resume();
            }
            if (PauseCueThree.IsPaused)
            {
                PauseCueThree.Resume();
            }
            if (PauseCueOne.IsPaused)
            {
                PauseCueOne.Resume();
            }
            if (PauseCueTwo.IsPaused)
            {
                PauseCueTwo.Resume();
            }
            if (ChallengeLoopCue.IsPaused)
            {
                ChallengeLoopCue.Resume();
            }
            if (PauseCueSix.IsPaused)
            {
                PauseCueSix.Resume();
            }
        }
    }

    public void ComputeClampedPan(SoundCue cue, Vector3 position)
    {
        float pan = position.X / 22f;
        MathHelper.Clamp(pan, -1f, 1f);
    }

    public void NotifyActor(SoundCue cue)
    {
    }

    /// <summary>
    /// Each call fetches a fresh cue and plays it without Apply3D, so the SourceEmitter position
    /// set by PlayCueById does not place it. The same holds for the second, third and fourth
    /// effects.
    /// </summary>
    public void PlayFirstEffect()
    {
        FirstEffectCue = SoundBank.GetCue(StringResolver.DecodeString(1182651256));
        FirstEffectCue.Play();
    }

    public void PlaySecondEffect()
    {
        SecondEffectCue = SoundBank.GetCue(StringResolver.DecodeString(1182651279));
        SecondEffectCue.Play();
    }

    public void PlayThirdEffect()
    {
        ThirdEffectCue = SoundBank.GetCue(StringResolver.DecodeString(1182651297));
        ThirdEffectCue.Play();
    }

    public void ReactToIndex(int index)
    {
    }

    /// <summary>
    /// Shared guard: no effect plays while ReplaySpeed is above 1 or ScreenComponent.EffectSilence is nonzero.
    /// </summary>
    public void PlayPositionalAtCenter(int cueId)
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // Vector3.Zero mirrored is still the origin, so the cue plays centred.
        PlayCueById(cueId, Vector3.Zero);
    }

    public void PlayCueAtSlot(int cueId, int slot)
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // slot must be a valid index into EnemyRig.Particles.
        PlayCueById(cueId, MainGame2.EnemyRig.Particles[slot].RootPosition);
    }

    /// <summary>
    /// Has no replay or silence check of its own, so direct callers skip the guard that
    /// PlayPositionalAtCenter and PlayCueAtSlot apply. Ids 6 to 13 and 15 to 19 play nothing, and
    /// ids outside 0 to 28 fall to the empty default.
    /// </summary>
    public void PlayCueById(int cueId, Vector3 position)
    {
        // The position is mirrored in X and Z and flattened to Y = 0, so (5, 3, -8) becomes (-5,
        // 0, 8). Cases 4 and 5 later move the emitter back to the origin.
        SourceEmitter.Position = new Vector3(-position.X, 0f, -position.Z);
        switch (cueId)
        {
            case 0:
                PlayFirstEffect();
                break;
            case 1:
                PlaySecondEffect();
                break;
            case 2:
                PlayThirdEffect();
                break;
            case 3:
                PlayFourthEffect();
                break;
            case 4:
                PlayCourseStart();
                break;
            case 5:
                PlayPulseCue();
                break;
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
                break;
            case 14:
                // PlayCueFromRight has its own ReplaySpeed/EffectSilence check, so id 14 can be silenced even though
                // this method has none.
                PlayCueFromRight();
                break;
            case 20:
                SoundBank.GetCue(StringResolver.DecodeString(1182651316)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651316), Listener, SourceEmitter);
                break;
            case 21:
                SoundBank.GetCue(StringResolver.DecodeString(1182651330)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651330), Listener, SourceEmitter);
                break;
            case 22:
                SoundBank.GetCue(StringResolver.DecodeString(1182651346)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651346), Listener, SourceEmitter);
                break;
            case 23:
                SoundBank.GetCue(StringResolver.DecodeString(1182651362)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651362), Listener, SourceEmitter);
                break;
            case 24:
                SoundBank.GetCue(StringResolver.DecodeString(1182651378)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651378), Listener, SourceEmitter);
                break;
            case 25:
                SoundBank.GetCue(StringResolver.DecodeString(1182641154)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641154), Listener, SourceEmitter);
                break;
            case 26:
                // Nothing plays now. UpdateAudio runs the burst later from the snapshot stored on
                // the next line.
                ShotDelayFrames = 26;
                ShotPosition = SourceEmitter.Position;
                break;
            case 27:
                SoundBank.GetCue(StringResolver.DecodeString(1182651179)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182651179), Listener, SourceEmitter);
                break;
            case 28:
                SoundBank.GetCue(StringResolver.DecodeString(1182641170)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641170), Listener, SourceEmitter);
                // Case 28 layers two cues at the same position; the second is the cue
                // PlayPanCueByIndex plays for id 14.
                SoundBank.GetCue(StringResolver.DecodeString(1182641191)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641191), Listener, SourceEmitter);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Always plays at the origin. In the challenge group a single cue plays and the method
    /// returns; otherwise two cues start together.
    /// </summary>
    public void PlayCourseStart()
    {
        SourceEmitter.Position = Vector3.Zero;
        if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
        {
            SoundBank.PlayCue(StringResolver.DecodeString(1182641214), Listener, SourceEmitter);
            return;
        }
        SoundBank.PlayCue(StringResolver.DecodeString(1182641235), Listener, SourceEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641251), Listener, SourceEmitter);
    }

    /// <summary>
    /// Unlike PlaySceneBgm, this neither pauses the previous CurrentBgm nor resets the category
    /// volumes.
    /// </summary>
    public void PlayGameOverBgm()
    {
        CurrentBgm = SoundBank.GetCue(StringResolver.DecodeString(1182628581));
        CurrentBgm.Play();
    }

    public void PlayFourthEffect()
    {
        FourthEffectCue = SoundBank.GetCue(StringResolver.DecodeString(1182641268));
        FourthEffectCue.Play();
    }

    /// <summary>
    /// At most once per 30 UpdateAudio calls, because RepeatCooldown is counted down there. A call
    /// made while IsPaused is true does not start the cooldown.
    /// </summary>
    public void PlayCooledCue()
    {
        if (MainGame2.IsPaused || RepeatCooldown > 0)
        {
            return;
        }
        // The cooldown is set only after the pause check passes, so a blocked call leaves it
        // unchanged.
        RepeatCooldown = 30;
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641285), Listener, SourceEmitter);
    }

    /// <summary>
    /// PlayOriginCueA, B, C and D check only IsPaused, not ReplaySpeed or EffectSilence, so they
    /// still sound during fast replay.
    /// </summary>
    public void PlayOriginCueA()
    {
        if (MainGame2.IsPaused)
        {
            return;
        }
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641300), Listener, SourceEmitter);
    }

    public void PlayOriginCueB()
    {
        if (MainGame2.IsPaused)
        {
            return;
        }
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182620774), Listener, SourceEmitter);
    }

    public void PlayOriginCueC()
    {
        if (MainGame2.IsPaused)
        {
            return;
        }
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641316), Listener, SourceEmitter);
    }

    public void PlayThrottledOriginCue()
    {
        if (MainGame2.IsPaused)
        {
            return;
        }
        // Plays at most once per 60 UpdateAudio calls: a call at frame 0 plays, and a call at
        // frame 30 is dropped. Because the counter also runs during a pause, the wait can end
        // while paused.
        if (EffectCooldown == 0)
        {
            EffectCooldown = 60;
            SourceEmitter.Position = Vector3.Zero;
            SoundBank.PlayCue(StringResolver.DecodeString(1182641331), Listener, SourceEmitter);
        }
    }

    public void PlayOriginCueD()
    {
        if (MainGame2.IsPaused)
        {
            return;
        }
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641349), Listener, SourceEmitter);
    }

    public void PlaySideCue()
    {
        // ReplaySpeed blocks the cue only during a replay, and SoundEnabled also gates it. The
        // SourceEmitter write is not what places the cue, which plays from ListenerEmitter at the
        // anchor mirrored by the last UpdateAudio.
        if (!SoundEnabled || (MainGame2.IsReplay && MainGame2.ReplaySpeed > 1) || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        SourceEmitter.Position = new Vector3(-MainGame2.PlayerCraft.anchorPosition.X, 0f, -MainGame2.PlayerCraft.anchorPosition.Z);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641364), Listener, ListenerEmitter);
    }

    public void PlaySideCueB()
    {
        // && binds tighter than ||, so this reads (IsReplay && ReplaySpeed > 1) || EffectSilence != 0: a nonzero EffectSilence blocks
        // the cue whatever IsReplay is.
        if (MainGame2.IsReplay && MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // No SoundEnabled check here, unlike PlaySideCue.
        SourceEmitter.Position = new Vector3(-MainGame2.PlayerCraft.anchorPosition.X, 0f, -MainGame2.PlayerCraft.anchorPosition.Z);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641381), Listener, ListenerEmitter);
    }

    public void PlayFireCue()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // Plays the same cue as the PendingFireCue branch of UpdateAudio, but right away and under
        // the replay and silence guard rather than SoundEnabled.
        SoundBank.GetCue(StringResolver.DecodeString(1182651147)).Stop(AudioStopOptions.AsAuthored);
        SoundBank.PlayCue(StringResolver.DecodeString(1182651147), Listener, SourceEmitter);
    }

    public void PlayCueFromRight()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // The cue plays from ListenerEmitter, not from the anchor written to SourceEmitter; it is
        // the same bank cue as the pending death cue.
        SourceEmitter.Position = MainGame2.PlayerCraft.anchorPosition;
        SoundBank.PlayCue(StringResolver.DecodeString(1182651162), Listener, ListenerEmitter);
    }

    public void PlayCueFromLeft()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // The Immediate stop makes a repeat of this cue cut in at once rather than let the
        // previous one finish as authored.
        SoundBank.GetCue(StringResolver.DecodeString(1182641394)).Stop(AudioStopOptions.Immediate);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641394), Listener, ListenerEmitter);
    }

    public void PlayListenerCue()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // Uses Audio's listener and emitter rather than this instance's own.
        SoundBank.PlayCue(StringResolver.DecodeString(1182641419), MainGame2.Audio.Listener, MainGame2.Audio.ListenerEmitter);
    }

    public void PlayEmitterCue()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // Uses Audio's listener and source emitter rather than this instance's own.
        SoundBank.PlayCue(StringResolver.DecodeString(1182641436), MainGame2.Audio.Listener, MainGame2.Audio.SourceEmitter);
    }

    public void PlayLoopCue()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // Starts only while EngineLoopCue is not playing. A paused loop still reports IsPlaying,
        // so a pause does not lead to a second copy.
        if (!EngineLoopCue.IsPlaying)
        {
            EngineLoopCue = SoundBank.GetCue(StringResolver.DecodeString(1182651063));
            EngineLoopCue.Play();
        }
    }

    public void PlayTransformedCue()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        // Places the source at position transformed by Camera.World. The cue itself plays through Audio's
        // ListenerEmitter.
        SourceEmitter.Position = Vector3.Transform(MainGame2.PlayerCraft.position, MainGame2.Camera.World);
        SoundBank.PlayCue(StringResolver.DecodeString(1182628565), MainGame2.Audio.Listener, MainGame2.Audio.ListenerEmitter);
    }

    public void PlayPanPulseCue()
    {
        // No replay, silence or pause check. The emitter uses moveOffset X divided by 22,
        // unclamped, and each of the two cues is played twice in the same call, so four instances
        // start together.
        SourceEmitter.Position = new Vector3(MainGame2.PlayerCraft.moveOffset.X / 22f, 0f, 0.1f);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641458), Listener, ListenerEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641478), Listener, ListenerEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641458), Listener, ListenerEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641478), Listener, ListenerEmitter);
    }

    public void PlayFixedPointCue()
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        if (MainGame2.IsPaused)
        {
            return;
        }
        // A fixed point is transformed by ViewMatrix, then mirrored in X and Z and flattened onto Y = 0,
        // as in PlayCueById.
        Vector3 viewPosition = Vector3.Transform(new Vector3(4524.3f, 9162.49f, -4059.59f), MainGame2.ViewMatrix);
        SourceEmitter.Position = new Vector3(-viewPosition.X, 0f, -viewPosition.Z);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641498), Listener, SourceEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641516), Listener, SourceEmitter);
    }

    /// <summary>
    /// Several ids share one cue. Id 33 and any id outside 0 to 36 play nothing. The guard runs
    /// before the emitter write, so a blocked call leaves SourceEmitter where it was.
    /// </summary>
    public void PlayPanCueByIndex(int cueId, Vector3 position)
    {
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        SourceEmitter.Position = new Vector3(-position.X, 0f, -position.Z);
        switch (cueId)
        {
            case 0:
                SoundBank.GetCue(StringResolver.DecodeString(1182641458)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641458), Listener, SourceEmitter);
                break;
            case 1:
            case 2:
            case 3:
                SoundBank.GetCue(StringResolver.DecodeString(1182641537)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641537), Listener, SourceEmitter);
                break;
            case 4:
                SoundBank.GetCue(StringResolver.DecodeString(1182641557)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641557), Listener, SourceEmitter);
                break;
            case 5:
                SoundBank.GetCue(StringResolver.DecodeString(1182641577)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641577), Listener, SourceEmitter);
                break;
            case 6:
                SoundBank.GetCue(StringResolver.DecodeString(1182641597)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641616), Listener, SourceEmitter);
                break;
            case 7:
                SoundBank.GetCue(StringResolver.DecodeString(1182641636)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641636), Listener, SourceEmitter);
                break;
            case 8:
                SoundBank.GetCue(StringResolver.DecodeString(1182641616)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641616), Listener, SourceEmitter);
                break;
            case 9:
            case 10:
            case 28:
                SoundBank.GetCue(StringResolver.DecodeString(1182641636)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641636), Listener, SourceEmitter);
                break;
            case 11:
            case 12:
                SoundBank.GetCue(StringResolver.DecodeString(1182641616)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641616), Listener, SourceEmitter);
                break;
            case 13:
                SoundBank.GetCue(StringResolver.DecodeString(1182641557)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641557), Listener, SourceEmitter);
                break;
            case 14:
                SoundBank.GetCue(StringResolver.DecodeString(1182641191)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641191), Listener, SourceEmitter);
                break;
            case 15:
                SoundBank.GetCue(StringResolver.DecodeString(1182641654)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641654), Listener, SourceEmitter);
                break;
            case 16:
                SoundBank.GetCue(StringResolver.DecodeString(1182641654)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641654), Listener, SourceEmitter);
                SoundBank.GetCue(StringResolver.DecodeString(1182641678)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641678), Listener, SourceEmitter);
                break;
            case 17:
                SoundBank.GetCue(StringResolver.DecodeString(1182641537)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641537), Listener, SourceEmitter);
                break;
            case 18:
            case 26:
                SoundBank.GetCue(StringResolver.DecodeString(1182641636)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641636), Listener, SourceEmitter);
                break;
            case 19:
            case 22:
            case 29:
            case 30:
            case 31:
            case 32:
                SoundBank.GetCue(StringResolver.DecodeString(1182641654)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641654), Listener, SourceEmitter);
                break;
            case 20:
            case 21:
            case 24:
            case 25:
                SoundBank.GetCue(StringResolver.DecodeString(1182641616)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641616), Listener, SourceEmitter);
                break;
            case 23:
                SoundBank.GetCue(StringResolver.DecodeString(1182641703)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641703), Listener, SourceEmitter);
                break;
            case 27:
                SoundBank.GetCue(StringResolver.DecodeString(1182641726)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641726), Listener, SourceEmitter);
                break;
            case 33:
                break;
            case 34:
            case 35:
            case 36:
                SoundBank.GetCue(StringResolver.DecodeString(1182641654)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641654), Listener, SourceEmitter);
                SoundBank.GetCue(StringResolver.DecodeString(1182641678)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641678), Listener, SourceEmitter);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unlike PlayPanCueByIndex, the emitter is moved before the guard, so even a blocked call
    /// changes SourceEmitter. Id 29 cuts the earlier cue immediately, id 15 lets it end as
    /// authored, and every other id plays the default cue.
    /// </summary>
    public void PlayConditionalCue(int cueId, Vector3 position)
    {
        SourceEmitter.Position = new Vector3(-position.X, 0f, -position.Z);
        if (MainGame2.ReplaySpeed > 1 || MainGame2.ScreenComponent.EffectSilence != 0)
        {
            return;
        }
        switch (cueId)
        {
            case 15:
                SoundBank.GetCue(StringResolver.DecodeString(1182641654)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641654), Listener, SourceEmitter);
                break;
            case 29:
                SoundBank.GetCue(StringResolver.DecodeString(1182641654)).Stop(AudioStopOptions.Immediate);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641654), Listener, SourceEmitter);
                break;
            default:
                SoundBank.GetCue(StringResolver.DecodeString(1182641458)).Stop(AudioStopOptions.AsAuthored);
                SoundBank.PlayCue(StringResolver.DecodeString(1182641458), Listener, SourceEmitter);
                break;
        }
    }

    /// <summary>
    /// Plays at the origin after an Immediate stop; PlayTick routes here.
    /// </summary>
    public void PlayFreshCue()
    {
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.GetCue(StringResolver.DecodeString(1182641743)).Stop(AudioStopOptions.Immediate);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641743), Listener, SourceEmitter);
    }

    public void PlayAlternatingCue()
    {
        // The flag flips before it is tested, so the first call plays on the right at (1, 0, 2),
        // the next on the left at (-1, 0, 2), and so on.
        StereoFlip = !StereoFlip;
        if (StereoFlip)
        {
            SourceEmitter.Position = new Vector3(1f, 0f, 2f);
        }
        else
        {
            SourceEmitter.Position = new Vector3(-1f, 0f, 2f);
        }
        SoundBank.GetCue(StringResolver.DecodeString(1182641170)).Stop(AudioStopOptions.Immediate);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641170), Listener, SourceEmitter);
    }

    /// <summary>
    /// No guard, and always at the origin; PlayCueById case 5 calls it, and it uses the same cue as
    /// the delayed burst.
    /// </summary>
    public void PlayPulseCue()
    {
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.GetCue(StringResolver.DecodeString(1182651179)).Stop(AudioStopOptions.Immediate);
        SoundBank.PlayCue(StringResolver.DecodeString(1182651179), Listener, SourceEmitter);
    }

    public void PlayDoubleCue()
    {
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641765), Listener, SourceEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641782), Listener, SourceEmitter);
    }

    public void PlayRandomCue()
    {
        SourceEmitter.Position = Vector3.Zero;
        // The random value is scaled by 10.99 and truncated: 0.5 gives 5.49, which picks 5, and
        // 0.95 gives 10.44, which picks 10. A pick outside 0 to 10 plays nothing because the
        // switch has no default. Picks 0 and 7, 1 and 9, and 2 and 8 name the same cues, so those
        // three come up twice as often.
        int pick = (int)(MainGame2.SoundRandom() * 10.99f);
        switch (pick)
        {
            case 0:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641458), Listener, SourceEmitter);
                break;
            case 1:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641597), Listener, SourceEmitter);
                break;
            case 2:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641537), Listener, SourceEmitter);
                break;
            case 3:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641478), Listener, SourceEmitter);
                break;
            case 4:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641557), Listener, SourceEmitter);
                break;
            case 5:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641577), Listener, SourceEmitter);
                break;
            case 6:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641616), Listener, SourceEmitter);
                break;
            case 7:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641458), Listener, SourceEmitter);
                break;
            case 8:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641537), Listener, SourceEmitter);
                break;
            case 9:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641597), Listener, SourceEmitter);
                break;
            case 10:
                SoundBank.PlayCue(StringResolver.DecodeString(1182641804), Listener, SourceEmitter);
                break;
        }
    }

    /// <summary>
    /// Always at the origin with no guard; PlaySelect uses it.
    /// </summary>
    public void PlayCenterEffect()
    {
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641636), Listener, SourceEmitter);
    }

    public void PlayAmbientCue()
    {
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641817), Listener, SourceEmitter);
    }

    public void PlayCenterPairCue()
    {
        // Two cues are layered at the origin in one call.
        SourceEmitter.Position = Vector3.Zero;
        SoundBank.PlayCue(StringResolver.DecodeString(1182641636), Listener, SourceEmitter);
        SoundBank.PlayCue(StringResolver.DecodeString(1182641841), Listener, SourceEmitter);
    }

    /// <summary>
    /// Re-applies the config volumes to the three categories, as LoadAudio does.
    /// </summary>
    public void UpdateVolume()
    {
        ApplyVolumes();
    }

    /// <summary>
    /// Music fade: level 100 is the full BGM volume and 50 half. Effects keep their volume.
    /// </summary>
    public void UpdateVolume(int level)
    {
        // Reads config directly rather than the cached BgmVolume. With BGM 0.8 and master 1, level
        // 50 gives 0.4, and it changes MusicCategory as well, unlike SetBgmVolumeLevel.
        MusicCategory.SetVolume(level * 0.01f * MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER);
        AmbientCategory.SetVolume(level * 0.01f * MainGame2.GameConfig.config.VOLUME_BGM * MainGame2.GameConfig.config.VOLUME_MASTER);
    }

    /// <summary>
    /// Menu confirm and cancel.
    /// </summary>
    public void PlaySelect()
    {
        PlayCenterEffect();
    }

    /// <summary>
    /// Cursor moves and countdown ticks; a tick cuts the previous one.
    /// </summary>
    public void PlayTick()
    {
        PlayFreshCue();
    }

    /// <summary>
    /// Achievement unlocked.
    /// </summary>
    public void PlayUnlock()
    {
        PlayDoubleCue();
    }

    /// <summary>
    /// The title music from its start, at full volume again after a fade.
    /// </summary>
    public void RestartMusic()
    {
        PlayTitleBgm();
    }

    /// <summary>
    /// Stops the music and every looping cue at once.
    /// </summary>
    public void StopAllSounds()
    {
        // The flag is cleared first so that the next UpdateAudio does not restart
        // ChallengeLoopCue. Cues started through PlayCue are not held here and keep playing.
        ChallengeLoopActive = false;
        CurrentBgm.Stop(AudioStopOptions.Immediate);
        EngineLoopCue.Stop(AudioStopOptions.Immediate);
        PauseCueOne.Stop(AudioStopOptions.Immediate);
        PauseCueTwo.Stop(AudioStopOptions.Immediate);
        PauseCueThree.Stop(AudioStopOptions.Immediate);
        ChallengeLoopCue.Stop(AudioStopOptions.Immediate);
        PauseCueSix.Stop(AudioStopOptions.Immediate);
    }
}
