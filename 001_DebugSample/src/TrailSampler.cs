using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Emits effects at a fixed rate along the path of a moving point.
/// </summary>
public sealed class TrailSampler
{
    private EffectEmitter emitter;
    private float spacing;
    private Vector3 lastPosition;
    private float carryOver;

    public TrailSampler(EffectEmitter emitter, float perSecond, Vector3 startPosition)
    {
        this.emitter = emitter;
        // A perSecond of 50 gives 0.02 s between emissions; zero gives infinity, and nothing is
        // ever emitted.
        spacing = 1f / perSecond;
        lastPosition = startPosition;
    }

    /// <summary>
    /// Moves the sampler to a new position and emits along the way.
    /// </summary>
    public void Advance(GameTime gameTime, Vector3 position)
    {
        if (gameTime == null)
            throw new ArgumentNullException(StringResolver.DecodeString(1182607484));

        float delta = (float)gameTime.ElapsedGameTime.TotalSeconds;
        if (delta > 0f)
        {
            Vector3 velocity = (position - lastPosition) / delta;
            float remaining = carryOver + delta;
            // With spacing 0.02 and delta 0.05, particles go out at 0.02 and 0.04 and 0.01 is
            // carried over. The next frame starts at -0.01, which keeps the gap at 0.02 across
            // frames.
            float stamp = -carryOver;
            while (remaining > spacing)
            {
                stamp += spacing;
                remaining -= spacing;
                float amount = stamp / delta;
                Vector3 point = Vector3.Lerp(lastPosition, position, amount);
                emitter.AddParticle(point, velocity);
            }
            carryOver = remaining;
        }
        lastPosition = position;
    }
}
