/*
 * Simulates one debris piece flying under gravity and leaving a trail. Advance moves it each
 * frame. After 1.5 seconds, Advance emits one smoke and one fire burst particle and returns false.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class DebrisParticle
{
    /// <summary>
    /// Shared by all instances and used only by the first constructor.
    /// </summary>
    private static Random random = new Random();

    private EffectEmitter smokeEmitter, fireEmitter;
    private TrailSampler trail;

    private Vector3 position;

    private Vector3 velocity;
    private float damping;
    private float age;
    private int mode;

    public DebrisParticle(EffectEmitter smoke, EffectEmitter fire, EffectEmitter rain)
    {
        smokeEmitter = smoke;
        fireEmitter = fire;
        position = Vector3.Zero;
        // X and Z fall in [-75, 75) and Y in [40, 120).
        velocity.X = ((float)(random.NextDouble() - 0.5) * 150);
        velocity.Y = ((float)(random.NextDouble() + 0.5) * 80);
        velocity.Z = ((float)(random.NextDouble() - 0.5) * 150);
        trail = new TrailSampler(rain, 40, position);
    }

    public DebrisParticle(EffectEmitter smoke, EffectEmitter fire, EffectEmitter rain, Vector3 position, int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            smokeEmitter = smoke;
            fireEmitter = fire;
            this.position = position;
            velocity.X = (MainGame2.RngFloat() - .5f) * 150;
            velocity.Y = (MainGame2.RngFloat() - .1f) * 80;
            velocity.Z = (MainGame2.RngFloat() - .5f) * 150;
            damping = .98f;
            mode = 3;
            trail = new TrailSampler(rain, 40, this.position);
        }
    }

    public bool Advance(GameTime gameTime)
    {
        float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;

        // Position moves with the old velocity before gravity removes 80 units per second from Y.
        position += velocity * seconds;
        velocity.Y -= (seconds * 80);

        age += (seconds);

        trail.Advance(gameTime, position);

        if (age > 1.5f)
        {
            for (int i = 0; i < 1; i++) smokeEmitter.AddBurstParticle(position, velocity);
            for (int i = 0; i < 1; i++) fireEmitter.AddBurstParticle(position, velocity);
            return false;
        }
        else return true;
    }
}
