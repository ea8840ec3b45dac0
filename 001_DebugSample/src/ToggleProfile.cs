/*
 * Holds two static tables of plain data records: six TuningEntry rows, each a key plus six float
 * parameters, and two ToggleProfile rows, each a key, flags, two factors and a minimum, maximum
 * and step. Each key comes from calling StringResolver.DecodeString with an integer when the class
 * is first initialized.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed class TuningEntry
{
    public readonly string Key;
    /// <summary>
    /// These six floats stay writable after construction, so code holding an entry from Entries can
    /// change its values in place while Key stays fixed.
    /// </summary>
    public float Amplitude, Duration, Intensity, Sharpness, Decay, Offset;
    public TuningEntry(string key, float amplitude, float duration, float intensity, float sharpness, float decay, float offset)
    {
        this.Key = key;
        this.Amplitude = amplitude;
        this.Duration = duration;
        this.Intensity = intensity;
        this.Sharpness = sharpness;
        this.Decay = decay;
        this.Offset = offset;
    }

    /// <summary>
    /// Static but not readonly, so both the array reference and its elements can be replaced at run
    /// time.
    /// </summary>
    public static TuningEntry[] Entries = new TuningEntry[] {
        new TuningEntry(StringResolver.DecodeString(1182609229), 0.25f, 4f, 0.25f, 1f, 1f, 1f), 
        new TuningEntry(StringResolver.DecodeString(1182607810), 0f, 3f, 1f, 1f, 1f, 1f), new TuningEntry(
        StringResolver.DecodeString(1182607823), 0.5f, 8f, 2f, 1f, 0f, 1f), new TuningEntry(
        StringResolver.DecodeString(1182607841), 0.25f, 4f, 2f, 1f, 2f, 0f), new TuningEntry(
        StringResolver.DecodeString(1182607857), 0f, 2f, 1f, 0.1f, 1f, 1f), new TuningEntry(
        StringResolver.DecodeString(1182607868), 0.5f, 2f, 1f, 1f, 1f, 1f)
    };
}

public sealed class ToggleProfile
{
    public readonly String Key;
    public readonly bool Enabled, Visible;
    public readonly float Scale, Ratio;
    public readonly bool Repeat, Locked;
    /// <summary>
    /// Unlike the fields above, these stay writable; the first definition sets all three to 0, the
    /// second uses 0.3 to 0.5 with step 0.105.
    /// </summary>
    public float Minimum, Maximum, Step;
    public ToggleProfile(string key, bool enabled, bool visible, float scale, float ratio, bool repeat,
        bool locked, float minimum, float maximum, float step)
    {
        this.Key = key;
        this.Enabled = enabled;
        this.Visible = visible;
        this.Scale = scale;
        this.Ratio = ratio;
        this.Repeat = repeat;
        this.Locked = locked;
        this.Minimum = minimum;
        this.Maximum = maximum;
        this.Step = step;
    }

    public static ToggleProfile[] Definitions = new ToggleProfile[] {
        new ToggleProfile(StringResolver.DecodeString(1182607883), true, true, 1f, 1f, false, false, 0f,
        0f, 0f), new ToggleProfile(StringResolver.DecodeString(1182607897), false, false, 0.5f, 0.333f,
        true, true, 0.3f, 0.5f, 0.105f)
    };
}
