using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Settings of one EffectEmitter layer, loaded from content under the name the layer is created
/// with. Times are in seconds, velocities in units per second and sizes in world units; colours
/// are RGBA from 0 to 1.
/// </summary>
public sealed class ParticleSettings
{
    public string TextureName;

    /// <summary>
    /// Ring buffer size; a particle added while the ring is full is dropped.
    /// </summary>
    public int MaxParticles = 100;

    public float Duration = 1f;

    /// <summary>
    /// 0 gives every particle the full Duration; 1 shortens some to half of it.
    /// </summary>
    public float DurationRandomness;

    /// <summary>
    /// Share of the velocity given to AddParticle that the particle keeps.
    /// </summary>
    public float EmitterVelocitySensitivity = 1f;

    public float MinHorizontalVelocity;

    public float MaxHorizontalVelocity;

    public float MinVerticalVelocity;

    public float MaxVerticalVelocity;

    public Vector3 Gravity = Vector3.Zero;

    /// <summary>
    /// Speed at the end of life as a share of the starting speed.
    /// </summary>
    public float EndVelocity = 1f;

    public Vector4 MinColor = new Vector4(1f, 1f, 1f, 1f);

    public Vector4 MaxColor = new Vector4(1f, 1f, 1f, 1f);

    /// <summary>
    /// Radians per second.
    /// </summary>
    public float MinRotateSpeed;

    public float MaxRotateSpeed;

    public float MinStartSize = 1f;

    public float MaxStartSize = 1f;

    public float MinEndSize = 1f;

    public float MaxEndSize = 1f;

    public Blend SourceBlend = Blend.SourceAlpha;

    public Blend DestinationBlend = Blend.InverseSourceAlpha;
}
