/*
 * Runs the game's pooled visual effects: two pools of streak trails, one written to VertexBufferA
 * and one to VertexBufferB, a pool of drifting sprites, a pool of rising numeric flares and a pool
 * of beams, all in fixed-size arrays. Spawn methods claim a free slot through a rotating cursor or
 * a linear scan, fill in a start point, velocity, life and kind, and bump a live counter, so no
 * effect is allocated on its own. Update, called once per frame, ages every live slot, moves it,
 * and writes line-segment vertices or projected screen points for drawing code to read, while
 * Render draws the flares. A slot counts as live while its life field is above zero, and Reset
 * empties the pools between runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace REVOLVER360REACTOR_Trial
{
    public sealed class EffectSystem
    {
        /// <summary>
        /// Number of live slots in Particles. Spawners stop adding once it reaches 1536, and Update
        /// lowers it when a particle's life runs out.
        /// </summary>
        public int ParticleCount;
        /// <summary>
        /// Cursor where FindFreeParticle resumes its search. It is left on the slot just filled, so
        /// the next search begins by stepping past that now-live slot.
        /// </summary>
        public int NextParticleIndex;
        /// <summary>
        /// Live count for Debris, capped at 1024 the same way.
        /// </summary>
        public int DebrisCount;

        /// <summary>
        /// Search cursor for Debris, moved by FindFreeDebris.
        /// </summary>
        public int NextDebrisIndex;
        /// <summary>
        /// Search cursor for Sprites. FindFreeSprite and SpawnChain move it forward and set it back
        /// to 0 when they run off the end.
        /// </summary>
        public int NextSpriteIndex;
        /// <summary>
        /// Counts flares spawned since the last Reset. SpawnFlare turns it into an angle of 20
        /// degrees per flare, so consecutive flares step around an ellipse.
        /// </summary>
        public int FlareCounter;
        /// <summary>
        /// Trail j is drawn as vertices 2j and 2j+1 of MainGame2.VertexBufferA, so that buffer
        /// needs at least 3072 entries for these 1536 trails, and the two sizes must change
        /// together.
        /// </summary>
        public TrailSegment[] Particles = new TrailSegment[1536];

        /// <summary>
        /// Debris k owns vertices 2k and 2k+1 of MainGame2.VertexBufferB, so that buffer needs at
        /// least 2048 entries.
        /// </summary>
        public TrailSegment[] Debris = new TrailSegment[1024];

        /// <summary>
        /// Drifting sprites. A sprite is live while Group is above zero, and Update counts it down.
        /// </summary>
        public Segment[] Sprites = new Segment[1200];

        /// <summary>
        /// Flares are live while FrameCounter is above zero.
        /// </summary>
        public ParticleEmitterState[] Flares = new ParticleEmitterState[70];

        /// <summary>
        /// Beams keep their own life. ActivateBeam treats a lifetime of 0 as a free slot.
        /// </summary>
        public BillboardParticle[] Beams = new BillboardParticle[50];


        /// <summary>
        /// Puts every slot into its empty state so the spawners find all slots free. Unlike Reset,
        /// it touches no MainGame2 state.
        /// </summary>
        public EffectSystem()
        {
            for (int i = 0; i < 1536; i++)
            {
                this.Particles[i].ResetIndex();
            }
            for (int j = 0; j < 1024; j++)
            {
                this.Debris[j].ResetIndex();
            }
            // Counters and cursors start at the first slot with nothing live.
            this.ParticleCount = 0;
            this.NextParticleIndex = 0;
            this.DebrisCount = 0;
            this.NextDebrisIndex = 0;
            for (int k = 0; k < 1200; k++)
            {
                this.Sprites[k] = default(Segment);
            }
            for (int l = 0; l < 70; l++)
            {
                this.Flares[l].Reset();
            }
            for (int m = 0; m < 50; m++)
            {
                this.Beams[m].Reset();
            }
        }//Main Constructor


        /// <summary>
        /// Empties the pools between runs. Trails get life and age zeroed and all three points
        /// moved to the origin, and their vertex pairs collapse to the origin too, leaving only
        /// zero-length segments. Sprites and flares lose only their life field, which is enough for
        /// Update and the spawners to treat them as free; their other fields keep old values until
        /// the next spawn overwrites them. Beams get their full Reset.
        /// </summary>
        public void Reset()
        {
            // Restarting FlareCounter puts the next flare back on the first ellipse step, at -20
            // degrees.
            this.FlareCounter = 0;
            this.ParticleCount = 0;
            this.NextParticleIndex = 0;
            for (int i = 0; i < 1536; i++)
            {
                this.Particles[i].Index = 0;
                this.Particles[i].Count = 0;
                this.Particles[i].StartPosition = Vector3.Zero;
                this.Particles[i].Offset = Vector3.Zero;
                this.Particles[i].EndPosition = Vector3.Zero;
                // Both vertices of the pair are cleared so the buffer holds no leftover segment
                // from the previous run.
                MainGame2.VertexBufferA[i * 2].Position = Vector3.Zero;
                MainGame2.VertexBufferA[i * 2 + 1].Position = Vector3.Zero;
            }
            this.DebrisCount = 0;
            this.NextDebrisIndex = 0;
            for (int j = 0; j < 1024; j++)
            {
                this.Debris[j].Index = 0;
                this.Debris[j].Count = 0;
                this.Debris[j].StartPosition = Vector3.Zero;
                this.Debris[j].Offset = Vector3.Zero;
                this.Debris[j].EndPosition = Vector3.Zero;
                MainGame2.VertexBufferB[j * 2].Position = Vector3.Zero;
                MainGame2.VertexBufferB[j * 2 + 1].Position = Vector3.Zero;
            }
            // Only Group is cleared; for a sprite slot that alone decides whether it is live.
            for (int k = 0; k < 1200; k++)
            {
                this.Sprites[k].Group = 0;
            }
            for (int l = 0; l < 70; l++)
            {
                this.Flares[l].FrameCounter = 0;
            }
            for (int m = 0; m < 50; m++)
            {
                this.Beams[m].Reset();
            }
        }//Returns Some of the Values to 0


        /// <summary>
        /// Advances every effect by one frame. Within each trail the age and life step comes first,
        /// then the death test, then motion and vertex output, so a trail is not moved or redrawn
        /// on the frame its life reaches zero.
        /// </summary>
        public void Update()
        {
            MainGame2.DebugStage = 41;
            for (int i = 0; i < 50; i++)
            {
                this.Beams[i].Update();
            }
            // Particle trail step. Index is remaining life and Count is age, so a 60-frame
            // particle is drawn with Count 1 through 59 and dies on the frame Count reaches 60.
            for (int j = 0; j < 1536; j++)
            {
                if (this.Particles[j].Index > 0)
                {
                    this.Particles[j].Count++;
                    this.Particles[j].Index--;
                    // On death the live count drops and the three points are zeroed. Index is now
                    // 0, which is the only thing FindFreeParticle checks when looking for a slot
                    // to reuse.
                    if (this.Particles[j].Index <= 0)
                    {
                        this.ParticleCount--;
                        this.Particles[j].StartPosition.X = 0f;
                        this.Particles[j].StartPosition.Y = 0f;
                        this.Particles[j].StartPosition.Z = 0f;
                        this.Particles[j].Offset.X = 0f;
                        this.Particles[j].Offset.Y = 0f;
                        this.Particles[j].Offset.Z = 0f;
                        this.Particles[j].EndPosition.X = 0f;
                        this.Particles[j].EndPosition.Y = 0f;
                        this.Particles[j].EndPosition.Z = 0f;
                    }
                    else
                    {
                        // Streak geometry. For the first three frames Offset is the current point,
                        // so the segment spans one step of motion. After that Offset takes
                        // EndPosition, which holds the point from two steps back: with positions
                        // p1, p2, p3 and so on, the frame that moves to p5 draws from p3 to p5, a
                        // streak two velocity steps long.
                        if (this.Particles[j].Count <= 3)
                        {
                            this.Particles[j].Offset = this.Particles[j].StartPosition;
                            this.Particles[j].EndPosition = this.Particles[j].StartPosition;
                        }
                        else
                        {
                            this.Particles[j].Offset = this.Particles[j].EndPosition;
                            this.Particles[j].EndPosition = this.Particles[j].StartPosition;
                        }
                        // Gravity holds the velocity added each frame, not an acceleration. It is
                        // added after the points shift, so the streak's head ends at the new
                        // position.
                        this.Particles[j].StartPosition.X += this.Particles[j].Gravity.X;
                        this.Particles[j].StartPosition.Y += this.Particles[j].Gravity.Y;
                        this.Particles[j].StartPosition.Z += this.Particles[j].Gravity.Z;
                        // Flags 0 and 9 get a ballistic motion. With a 60-frame life, Index is
                        // above 40 for the first 19 moving frames, and during those the velocity
                        // shrinks 2% per frame. On every frame the Y velocity drops by a further
                        // 0.007 while it is still above -0.3, so this pull stops adding downward
                        // speed once it passes about 0.3.
                        if (this.Particles[j].Flags == 0 || this.Particles[j].Flags == 9)
                        {
                            if (this.Particles[j].Index > 40)
                            {
                                this.Particles[j].Gravity.X *= 0.98f;
                                this.Particles[j].Gravity.Y *= 0.98f;
                                this.Particles[j].Gravity.Z *= 0.98f;
                            }
                            if (this.Particles[j].Gravity.Y > -0.3f)
                            {
                                this.Particles[j].Gravity.Y -= 0.007f;
                            }
                        }
                        else
                        {
                            // Every other flag just slows by 5% per frame with no downward pull.
                            // After 20 frames a velocity keeps about 36% of its start (0.95^20 ≈
                            // 0.358).
                            this.Particles[j].Gravity.X *= 0.95f;
                            this.Particles[j].Gravity.Y *= 0.95f;
                            this.Particles[j].Gravity.Z *= 0.95f;
                        }
                        // The first vertex is the tail and the second the head, so the colors set
                        // below shade the two ends of the streak differently.
                        MainGame2.VertexBufferA[j * 2].Position = this.Particles[j].Offset;
                        MainGame2.VertexBufferA[j * 2 + 1].Position = this.Particles[j].StartPosition;
                        // Colors fade linearly with Count, chosen by the kind the spawner set. For
                        // kinds 0 and 1 the tail goes from (252,118,29,118) at Count 1 to
                        // (78,31,6,2) at Count 59. The head alpha falls 4 per frame, from 236 to
                        // 4, so the streak has faded almost out by the time it dies at Count 60.
                        switch (MainGame2.Effects.Particles[j].Flags)
                        {
                            case 0:
                            case 1:
                                MainGame2.VertexBufferA[j * 2].Color.R = (byte)(255 - this.Particles[j].Count * 3);
                                MainGame2.VertexBufferA[j * 2].Color.G = (byte)(120f - this.Particles[j].Count * 1.5f);
                                MainGame2.VertexBufferA[j * 2].Color.B = (byte)(30f - this.Particles[j].Count * 0.4f);
                                MainGame2.VertexBufferA[j * 2].Color.A = (byte)(120 - this.Particles[j].Count * 2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.R = (byte)(255 - this.Particles[j].Count * 3);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.G = (byte)(160 - this.Particles[j].Count * 2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.B = (byte)(100f - this.Particles[j].Count * 1.5f);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.A = (byte)(240 - this.Particles[j].Count * 4);
                                break;
                            // Kinds 2 and 3 use zero or low red with strong blue. Math.Max holds
                            // the alphas and the head's red and green at zero; 100-frame embers
                            // (kind 3) reach Count 99, where 240 - 4*99 is -156. The tail's green
                            // (100 - Count) and both blues (255 - 2*Count) stay positive up to
                            // Count 99, at 1 and 57.
                            case 2:
                            case 3:
                                MainGame2.VertexBufferA[j*2].Color.R = 0;
                                MainGame2.VertexBufferA[j * 2].Color.G = (byte)(100-this.Particles[j].Count);
                                MainGame2.VertexBufferA[j * 2].Color.B = (byte)(255-this.Particles[j].Count*2);
                                MainGame2.VertexBufferA[j * 2].Color.A = (byte)Math.Max(0, 120-this.Particles[j].Count*2);

                                MainGame2.VertexBufferA[j * 2 + 1].Color.R = (byte)Math.Max(0, 50-this.Particles[j].Count*2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.G = (byte)Math.Max(0, 100-this.Particles[j].Count*2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.B = (byte)(255-this.Particles[j].Count*2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.A = (byte)Math.Max(0, 240-this.Particles[j].Count*4);
                                break;
                            // Kind 5, used for rain, sets only RGB: a gray that darkens with age.
                            // Alpha keeps whatever value the vertex already held.
                            case 5:
                                MainGame2.VertexBufferA[j * 2].Color.R = (byte)(60 - this.Particles[j].Count);
                                MainGame2.VertexBufferA[j * 2].Color.G = (byte)(60 - this.Particles[j].Count);
                                MainGame2.VertexBufferA[j * 2].Color.B = (byte)(60 - this.Particles[j].Count);

                                MainGame2.VertexBufferA[j * 2 + 1].Color.R = (byte)(120 - this.Particles[j].Count * 2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.G = (byte)(120 - this.Particles[j].Count * 2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.B = (byte)(120 - this.Particles[j].Count * 2);
                                break;
                            // Kind 9 follows the kind 0 ramp with less green. The tail green 60 -
                            // 1.5*Count goes negative from Count 41 on, so it is clamped at zero.
                            case 9:
                                MainGame2.VertexBufferA[j * 2].Color.R = (byte)(255 - this.Particles[j].Count * 3);
                                MainGame2.VertexBufferA[j * 2].Color.G = (byte)Math.Max(0f, 60f - this.Particles[j].Count * 1.5f);
                                MainGame2.VertexBufferA[j * 2].Color.B = (byte)(30f - this.Particles[j].Count * 0.4f);
                                MainGame2.VertexBufferA[j * 2].Color.A = (byte)(120 - this.Particles[j].Count * 2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.R = (byte)(255 - this.Particles[j].Count * 2);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.G = (byte)(80 - this.Particles[j].Count);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.B = (byte)(30f - this.Particles[j].Count * 0.5f);
                                MainGame2.VertexBufferA[j * 2 + 1].Color.A = (byte)(240 - this.Particles[j].Count * 4);
                                break;
                        }
                    }
                }
            }
            // Debris runs the same life, motion and streak logic against VertexBufferB. The debris
            // spawners here set only kinds 0 and 3, and the switch below handles both.
            for (int k = 0; k < 1024; k++)
            {
                if (this.Debris[k].Index > 0)
                {
                    this.Debris[k].Count++;
                    this.Debris[k].Index--;
                    if (this.Debris[k].Index <= 0)
                    {
                        this.DebrisCount--;
                        this.Debris[k].StartPosition.X = 0f;
                        this.Debris[k].StartPosition.Y = 0f;
                        this.Debris[k].StartPosition.Z = 0f;
                        this.Debris[k].Offset.X = 0f;
                        this.Debris[k].Offset.Y = 0f;
                        this.Debris[k].Offset.Z = 0f;
                        this.Debris[k].EndPosition.X = 0f;
                        this.Debris[k].EndPosition.Y = 0f;
                        this.Debris[k].EndPosition.Z = 0f;
                    }
                    else
                    {
                        if (this.Debris[k].Count <= 3)
                        {
                            this.Debris[k].Offset = this.Debris[k].StartPosition;
                            this.Debris[k].EndPosition = this.Debris[k].StartPosition;
                        }
                        else
                        {
                            this.Debris[k].Offset = this.Debris[k].EndPosition;
                            this.Debris[k].EndPosition = this.Debris[k].StartPosition;
                        }
                        this.Debris[k].StartPosition.X += this.Debris[k].Gravity.X;
                        this.Debris[k].StartPosition.Y += this.Debris[k].Gravity.Y;
                        this.Debris[k].StartPosition.Z += this.Debris[k].Gravity.Z;
                        if (this.Debris[k].Flags == 0 || this.Debris[k].Flags == 9)
                        {
                            if (this.Debris[k].Index > 40)
                            {
                                this.Debris[k].Gravity.X *= 0.98f;
                                this.Debris[k].Gravity.Y *= 0.98f;
                                this.Debris[k].Gravity.Z *= 0.98f;
                            }
                            if (this.Debris[k].Gravity.Y > -0.3f)
                            {
                                this.Debris[k].Gravity.Y -= 0.007f;
                            }
                        }
                        else
                        {
                            this.Debris[k].Gravity.X *= 0.95f;
                            this.Debris[k].Gravity.Y *= 0.95f;
                            this.Debris[k].Gravity.Z *= 0.95f;
                        }
                        MainGame2.VertexBufferB[k * 2].Position = this.Debris[k].Offset;
                        MainGame2.VertexBufferB[k * 2 + 1].Position = this.Debris[k].StartPosition;
                        switch (MainGame2.Effects.Debris[k].Flags)
                        {
                            case 0:
                            case 1:
                                MainGame2.VertexBufferB[k * 2].Color.R = (byte)(255 - this.Debris[k].Count * 3);
                                MainGame2.VertexBufferB[k * 2].Color.G = (byte)(120f - this.Debris[k].Count * 1.5f);
                                MainGame2.VertexBufferB[k * 2].Color.B = (byte)(30f - this.Debris[k].Count * 0.4f);
                                MainGame2.VertexBufferB[k * 2].Color.A = (byte)(120 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.R = (byte)(255 - this.Debris[k].Count * 3);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.G = (byte)(160 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.B = (byte)(100f - this.Debris[k].Count * 1.5f);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.A = (byte)(240 - this.Debris[k].Count * 4);
                                break;
                            case 2:
                            case 3:
                                MainGame2.VertexBufferB[k * 2].Color.R = 0;
                                MainGame2.VertexBufferB[k * 2].Color.G = (byte)(100 - this.Debris[k].Count);
                                MainGame2.VertexBufferB[k * 2].Color.B = (byte)(255 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2].Color.A = (byte)Math.Max(0, 120 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.R = (byte)Math.Max(0, 50 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.G = (byte)Math.Max(0, 100 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.B = (byte)(255 - this.Debris[k].Count * 2);
                                MainGame2.VertexBufferB[k * 2 + 1].Color.A = (byte)Math.Max(0, 240 - this.Debris[k].Count * 4);
                                break;
                        }
                    }
                }
            }
            // Sprite step. Group counts down a 30-frame life and Priority counts age up. The
            // velocity in Normal shrinks 10% before each move, so a sprite launched at speed 1
            // travels 0.9 + 0.81 + … ≈ 8.6 units over its 30 frames.
            for (int l = 0; l < 1200; l++)
            {
                if (this.Sprites[l].Group > 0)
                {
                    this.Sprites[l].Group--;
                    this.Sprites[l].Priority++;
                    this.Sprites[l].Normal *= 0.9f;
                    this.Sprites[l].Origin += this.Sprites[l].Normal;
                    // Target gets the screen point used to draw the sprite. Slot 3 sprites skip
                    // projection and use Origin as it is. Sprites with IsEnabled set are projected
                    // with OverlayProjection and an identity world matrix, and the rest with the
                    // scene Projection and the camera's world matrix.
                    if (this.Sprites[l].Slot != 3)
                    {
                        if (this.Sprites[l].IsEnabled)
                        {
                            this.Sprites[l].Target = MainGame2.Camera.Viewport.Project(this.Sprites[l].Origin, MainGame2.OverlayProjection, MainGame2.ViewMatrix, Matrix.Identity);
                        }
                        else
                        {
                            this.Sprites[l].Target = MainGame2.Camera.Viewport.Project(this.Sprites[l].Origin, MainGame2.Projection, MainGame2.ViewMatrix, MainGame2.Camera.World);
                        }
                    }
                    else
                    {
                        this.Sprites[l].Target = this.Sprites[l].Origin;
                    }
                }
            }
            // Flare step. Phase 0 flares follow a world point that is projected to the screen each
            // frame, while other phases use Position directly. Direction is rebuilt from Position
            // every frame, so the drift added below does not pile up.
            for (int m = 0; m < 70; m++)
            {
                if (this.Flares[m].FrameCounter > 0)
                {
                    if (this.Flares[m].Phase == 0)
                    {
                        this.Flares[m].Direction = MainGame2.Camera.Viewport.Project(this.Flares[m].Position, MainGame2.Projection, MainGame2.ViewMatrix, MainGame2.Camera.World);
                    }
                    else
                    {
                        this.Flares[m].Direction = this.Flares[m].Position;
                    }
                    // While paused the countdown stops, so flares stay on screen, but phase 0 ones
                    // are still re-projected and follow the camera.
                    if (!MainGame2.IsPaused)
                    {
                        this.Flares[m].FrameCounter--;
                    }
                    // The drift grows with age. At FrameCounter 30 the flare sits 30 units right
                    // of its anchor and 30 units up, since screen Y grows downward.
                    this.Flares[m].Direction.X += 60 - this.Flares[m].FrameCounter;
                    this.Flares[m].Direction.Y -= 60 - this.Flares[m].FrameCounter;
                }
            }
        }//Update All the Elements on screen

        /// <summary>
        /// Claims the first beam whose lifetime is 0, scanning from slot 0 each time. With all 50
        /// busy the request is dropped and nothing is reported; otherwise kind, position and value
        /// go unchanged to Spawn.
        /// </summary>
        public void ActivateBeam(int kind, Vector3 position, float value)
        {
            int slot = 0;
            while (this.Beams[slot].lifetime != 0)
            {
                slot++;
                if (slot == 50)
                {
                    return;
                }
            }
            this.Beams[slot].Spawn(kind, position, value);
        }

        /// <summary>
        /// Spawns amount / (4 - DetailLevel) particles at one point. With integer division, amount
        /// 20 gives 5 at DetailLevel 0 and 10 at DetailLevel 2, and an amount smaller than the
        /// divisor gives none. Once the pool is full, the remaining passes of the loop do nothing.
        /// </summary>
        public void SpawnParticles(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.ParticleCount < 1536)
                {
                    // FindFreeParticle only ends when it finds a free slot, which the
                    // ParticleCount check just above allows for.
                    this.FindFreeParticle();
                    this.Particles[this.NextParticleIndex].Flags = 0;
                    this.Particles[this.NextParticleIndex].Count = 0;
                    this.Particles[this.NextParticleIndex].Index = 60;
                    this.Particles[this.NextParticleIndex].StartPosition.X = position.X;
                    this.Particles[this.NextParticleIndex].StartPosition.Y = position.Y;
                    this.Particles[this.NextParticleIndex].StartPosition.Z = position.Z;
                    // The random components are shifted by -0.3 on Y and -0.5 on X and Z, then
                    // normalized. Each axis is then scaled by its own random factor times 0.5, so
                    // the final velocity need not point along the normalized direction.
                    this.Particles[this.NextParticleIndex].Gravity.Y = MainGame2.RandomFloat() - 0.3f;
                    this.Particles[this.NextParticleIndex].Gravity.X = MainGame2.RandomFloat() - 0.5f;
                    this.Particles[this.NextParticleIndex].Gravity.Z = MainGame2.RandomFloat() - 0.5f;
                    this.Particles[this.NextParticleIndex].Gravity = Vector3.Normalize(this.Particles[this.NextParticleIndex].Gravity);
                    this.Particles[this.NextParticleIndex].Gravity.X *= MainGame2.RandomFloat() * 0.5f;
                    this.Particles[this.NextParticleIndex].Gravity.Y *= MainGame2.RandomFloat() * 0.5f;
                    this.Particles[this.NextParticleIndex].Gravity.Z *= MainGame2.RandomFloat() * 0.5f;
                    this.ParticleCount++;
                }
            }
        }
        /// <summary>
        /// Same steps as SpawnParticles, but into Debris with a per-axis scale of 7.5. That is
        /// fifteen times the 0.5 used for particles, so these streaks fly much farther; kind 0
        /// gives them the downward pull.
        /// </summary>
        public void SpawnDebris(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.DebrisCount < 1024)
                {
                    this.FindFreeDebris();
                    this.Debris[this.NextDebrisIndex].Flags = 0;
                    this.Debris[this.NextDebrisIndex].Count = 0;
                    this.Debris[this.NextDebrisIndex].Index = 60;
                    this.Debris[this.NextDebrisIndex].StartPosition.X = position.X;
                    this.Debris[this.NextDebrisIndex].StartPosition.Y = position.Y;
                    this.Debris[this.NextDebrisIndex].StartPosition.Z = position.Z;
                    this.Debris[this.NextDebrisIndex].Gravity.Y = MainGame2.RandomFloat() - 0.3f;
                    this.Debris[this.NextDebrisIndex].Gravity.X = MainGame2.RandomFloat() - 0.5f;
                    this.Debris[this.NextDebrisIndex].Gravity.Z = MainGame2.RandomFloat() - 0.5f;
                    this.Debris[this.NextDebrisIndex].Gravity = Vector3.Normalize(this.Debris[this.NextDebrisIndex].Gravity);
                    this.Debris[this.NextDebrisIndex].Gravity.X *= MainGame2.RandomFloat() * 7.5f;
                    this.Debris[this.NextDebrisIndex].Gravity.Y *= MainGame2.RandomFloat() * 7.5f;
                    this.Debris[this.NextDebrisIndex].Gravity.Z *= MainGame2.RandomFloat() * 7.5f;
                    this.DebrisCount++;
                }
            }
        }
        /// <summary>
        /// Aims the spray along direction: each component gets a random jitter before normalizing,
        /// so a longer direction vector makes the jitter relatively smaller and the spray tighter.
        /// Speeds are then scaled by up to 50 per axis. Unlike SpawnDebris, it returns as soon as
        /// the pool is full.
        /// </summary>
        public void SpawnDirectedDebris(Vector3 position, int amount, Vector3 direction)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.DebrisCount >= 1024)
                {
                    return;
                }
                this.FindFreeDebris();//find null object to add
                this.Debris[this.NextDebrisIndex].Flags = 0;
                this.Debris[this.NextDebrisIndex].Count = 0;
                this.Debris[this.NextDebrisIndex].Index = 60;
                this.Debris[this.NextDebrisIndex].StartPosition.X = position.X;
                this.Debris[this.NextDebrisIndex].StartPosition.Y = position.Y;
                this.Debris[this.NextDebrisIndex].StartPosition.Z = position.Z;
                this.Debris[this.NextDebrisIndex].Gravity.Y = direction.Y + (MainGame2.RandomFloat() - 0.5f);
                this.Debris[this.NextDebrisIndex].Gravity.X = direction.X + (MainGame2.RandomFloat() - 0.5f);
                this.Debris[this.NextDebrisIndex].Gravity.Z = direction.Z + (MainGame2.RandomFloat() - 0.5f);
                this.Debris[this.NextDebrisIndex].Gravity = Vector3.Normalize(this.Debris[this.NextDebrisIndex].Gravity);
                this.Debris[this.NextDebrisIndex].Gravity.X *= MainGame2.RandomFloat() * 50f;
                this.Debris[this.NextDebrisIndex].Gravity.Y *= MainGame2.RandomFloat() * 50f;
                this.Debris[this.NextDebrisIndex].Gravity.Z *= MainGame2.RandomFloat() * 50f;
                this.DebrisCount++;
            }
        }

        /// <summary>
        /// Spawns kind 9 particles with a 60-frame life. Unlike the other spawners, it scales the
        /// whole vector by one random factor, so the velocity keeps the normalized direction.
        /// </summary>
        public void SpawnSmoke(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.ParticleCount >= 1536)
                {
                    return;
                }
                this.FindFreeParticle();
                this.Particles[this.NextParticleIndex].Flags = 9;
                this.Particles[this.NextParticleIndex].Count = 0;
                this.Particles[this.NextParticleIndex].Index = 60;
                this.Particles[this.NextParticleIndex].StartPosition.X = position.X;
                this.Particles[this.NextParticleIndex].StartPosition.Y = position.Y;
                this.Particles[this.NextParticleIndex].StartPosition.Z = position.Z;
                this.Particles[this.NextParticleIndex].Gravity.Y = MainGame2.RandomFloat() - 0.3f;
                this.Particles[this.NextParticleIndex].Gravity.X = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.Z = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity = Vector3.Normalize(this.Particles[this.NextParticleIndex].Gravity);
                this.Particles[this.NextParticleIndex].Gravity *= MainGame2.RandomFloat() * 0.5f;
                this.ParticleCount++;
            }
        }
        /// <summary>
        /// Spawns kind 3 particles with a 100-frame life. Kind 3 gets 5% damping and no downward
        /// pull, and speeds are scaled by up to 0.7 per axis.
        /// </summary>
        public void SpawnEmbers(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.ParticleCount >= 1536)
                {
                    return;
                }
                this.FindFreeParticle();
                this.Particles[this.NextParticleIndex].Flags = 3;
                this.Particles[this.NextParticleIndex].Count = 0;
                this.Particles[this.NextParticleIndex].Index = 100;
                this.Particles[this.NextParticleIndex].StartPosition.X = position.X;
                this.Particles[this.NextParticleIndex].StartPosition.Y = position.Y;
                this.Particles[this.NextParticleIndex].StartPosition.Z = position.Z;
                this.Particles[this.NextParticleIndex].Gravity.Y = MainGame2.RandomFloat() - 0.3f;
                this.Particles[this.NextParticleIndex].Gravity.X = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.Z = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity = Vector3.Normalize(this.Particles[this.NextParticleIndex].Gravity);
                this.Particles[this.NextParticleIndex].Gravity.X *= MainGame2.RandomFloat() * 0.7f;
                this.Particles[this.NextParticleIndex].Gravity.Y *= MainGame2.RandomFloat() * 0.7f;
                this.Particles[this.NextParticleIndex].Gravity.Z *= MainGame2.RandomFloat() * 0.7f;
                this.ParticleCount++;
            }
        }
        /// <summary>
        /// Spawns the same kind 3, 100-frame trails into the Debris pool, with speeds scaled by up
        /// to 10.7 per axis.
        /// </summary>
        public void SpawnDebrisEmbers(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.DebrisCount >= 1024)
                {
                    return;
                }
                this.FindFreeDebris();
                this.Debris[this.NextDebrisIndex].Flags = 3;
                this.Debris[this.NextDebrisIndex].Count = 0;
                this.Debris[this.NextDebrisIndex].Index = 100;
                this.Debris[this.NextDebrisIndex].StartPosition.X = position.X;
                this.Debris[this.NextDebrisIndex].StartPosition.Y = position.Y;
                this.Debris[this.NextDebrisIndex].StartPosition.Z = position.Z;
                this.Debris[this.NextDebrisIndex].Gravity.Y = MainGame2.RandomFloat() - 0.3f;
                this.Debris[this.NextDebrisIndex].Gravity.X = MainGame2.RandomFloat() - 0.5f;
                this.Debris[this.NextDebrisIndex].Gravity.Z = MainGame2.RandomFloat() - 0.5f;
                this.Debris[this.NextDebrisIndex].Gravity = Vector3.Normalize(this.Debris[this.NextDebrisIndex].Gravity);
                this.Debris[this.NextDebrisIndex].Gravity.X *= MainGame2.RandomFloat() * 10.7f;
                this.Debris[this.NextDebrisIndex].Gravity.Y *= MainGame2.RandomFloat() * 10.7f;
                this.Debris[this.NextDebrisIndex].Gravity.Z *= MainGame2.RandomFloat() * 10.7f;
                this.DebrisCount++;
            }
        }
        /// <summary>
        /// Spawns kind 1 particles: orange-ramp colors, but 5% damping and no downward pull, since
        /// only kinds 0 and 9 get the ballistic motion. The start point is jittered by half of
        /// RandomOffset on X and by -0.25 plus half a random value on Y and Z. The X shift of -2,
        /// against -0.5 and -0.4 on the other axes, tilts the spray toward negative X.
        /// </summary>
        public void SpawnFlash(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.ParticleCount >= 1536)
                {
                    return;
                }
                this.FindFreeParticle();
                this.Particles[this.NextParticleIndex].Flags = 1;
                this.Particles[this.NextParticleIndex].Count = 0;
                this.Particles[this.NextParticleIndex].Index = 60;
                this.Particles[this.NextParticleIndex].StartPosition.X = position.X + MainGame2.RandomOffset() * 0.5f;
                this.Particles[this.NextParticleIndex].StartPosition.Y = position.Y - 0.25f + MainGame2.RandomFloat() * 0.5f;
                this.Particles[this.NextParticleIndex].StartPosition.Z = position.Z - 0.25f + MainGame2.RandomFloat() * 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.Y = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.X = MainGame2.RandomFloat() - 2f;
                this.Particles[this.NextParticleIndex].Gravity.Z = MainGame2.RandomFloat() - 0.4f;
                this.Particles[this.NextParticleIndex].Gravity = Vector3.Normalize(this.Particles[this.NextParticleIndex].Gravity);
                this.Particles[this.NextParticleIndex].Gravity.X *= MainGame2.RandomFloat() * 0.8f;
                this.Particles[this.NextParticleIndex].Gravity.Y *= MainGame2.RandomFloat() * 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.Z *= MainGame2.RandomFloat() * 0.5f;
                this.ParticleCount++;
            }
        }
        /// <summary>
        /// Spawns kind 2 particles with the blue ramp and 5% damping. The start point is moved 1
        /// unit toward negative X and the direction is tilted the same way by the -1.5 shift. Y and
        /// Z speeds are scaled by up to 1.8, against 0.6 on X.
        /// </summary>
        public void SpawnShards(Vector3 position, int amount)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.ParticleCount >= 1536)
                {
                    return;
                }
                this.FindFreeParticle();
                this.Particles[this.NextParticleIndex].Flags = 2;
                this.Particles[this.NextParticleIndex].Count = 0;
                this.Particles[this.NextParticleIndex].Index = 60;
                this.Particles[this.NextParticleIndex].StartPosition.X = position.X - 1f + MainGame2.RandomFloat() * 0.5f;
                this.Particles[this.NextParticleIndex].StartPosition.Y = position.Y - 0.25f + MainGame2.RandomFloat() * 0.5f;
                this.Particles[this.NextParticleIndex].StartPosition.Z = position.Z - 0.25f + MainGame2.RandomFloat() * 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.Y = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity.X = MainGame2.RandomFloat() - 1.5f;
                this.Particles[this.NextParticleIndex].Gravity.Z = MainGame2.RandomFloat() - 0.5f;
                this.Particles[this.NextParticleIndex].Gravity = Vector3.Normalize(this.Particles[this.NextParticleIndex].Gravity);
                this.Particles[this.NextParticleIndex].Gravity.X *= MainGame2.RandomFloat() * 0.6f;
                this.Particles[this.NextParticleIndex].Gravity.Y *= MainGame2.RandomFloat() * 1.8f;
                this.Particles[this.NextParticleIndex].Gravity.Z *= MainGame2.RandomFloat() * 1.8f;
                this.ParticleCount++;
            }
        }

        /// <summary>
        /// Rain uses a fixed base of 50, giving 12 drops at DetailLevel 0 and 25 at DetailLevel 2.
        /// Drops start spread over a box: X is a random value times 80 minus 20, Y is 25 plus a
        /// jitter of 5 times (random - 0.5), and Z is a random value times 80 minus 40. The
        /// velocity is not normalized; X and Y are each shifted by -2 for a diagonal fall, and kind
        /// 5 slows it by 5% per frame.
        /// </summary>
        public void SpawnRain()
        {
            int spawnCount = 50 / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                if (this.ParticleCount < 1536)
                {
                    this.FindFreeParticle();
                    this.Particles[this.NextParticleIndex].Flags = 5;
                    this.Particles[this.NextParticleIndex].Count = 0;
                    this.Particles[this.NextParticleIndex].Index = 60;
                    this.Particles[this.NextParticleIndex].StartPosition.X = MainGame2.RandomFloat() * 80f - 20f;
                    this.Particles[this.NextParticleIndex].StartPosition.Y = (MainGame2.RandomFloat() - 0.5f) * 5f + 25f;
                    this.Particles[this.NextParticleIndex].StartPosition.Z = MainGame2.RandomFloat() * 80f - 40f;
                    this.Particles[this.NextParticleIndex].Gravity.X = MainGame2.RandomFloat() - 0.5f - 1.5f;
                    this.Particles[this.NextParticleIndex].Gravity.Y = MainGame2.RandomFloat() - 0.5f - 1.5f;
                    this.Particles[this.NextParticleIndex].Gravity.Z = (MainGame2.RandomFloat() - 0.5f) * 0.5f;
                    this.ParticleCount++;
                }
            }
        }

        /// <summary>
        /// Sprites burst from a route waypoint, 4 units along +X from its position, with a 30-frame
        /// life and a velocity biased toward -X. There is no live count for sprites; FindFreeSprite
        /// falls back to slot 0 when it runs off the end.
        /// </summary>
        public void SpawnWaypointSprites(int amount, int index)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                this.FindFreeSprite();
                this.Sprites[this.NextSpriteIndex].Origin = MainGame2.Route.Waypoints[index].Position;
                this.Sprites[this.NextSpriteIndex].Origin.X += 4f;
                this.Sprites[this.NextSpriteIndex].Group = 30;
                this.Sprites[this.NextSpriteIndex].Priority = 0;
                this.Sprites[this.NextSpriteIndex].Normal.X = -1f + MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Normal.Y = MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Normal.Z = MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Slot = MainGame2.Route.Waypoints[index].Kind;
                this.Sprites[this.NextSpriteIndex].IsEnabled = false;
                // Kind 2 is remapped to Slot 1 after the plain copy above, so every other kind
                // passes through unchanged.
                if (MainGame2.Route.Waypoints[index].Kind == 2)
                {
                    this.Sprites[this.NextSpriteIndex].Slot = 1;
                }
            }
        }
        /// <summary>
        /// Places a single motionless Slot 2 sprite at the waypoint with the same 4-unit offset.
        /// DetailLevel plays no part here.
        /// </summary>
        public void SpawnWaypointSprite(int index)
        {
            this.FindFreeSprite();
            this.Sprites[this.NextSpriteIndex].Origin = MainGame2.Route.Waypoints[index].Position;
            this.Sprites[this.NextSpriteIndex].Origin.X += 4f;
            this.Sprites[this.NextSpriteIndex].Group = 30;
            this.Sprites[this.NextSpriteIndex].Priority = 0;
            this.Sprites[this.NextSpriteIndex].Normal = Vector3.Zero;
            this.Sprites[this.NextSpriteIndex].IsEnabled = false;
            this.Sprites[this.NextSpriteIndex].Slot = 2;
        }
        /// <summary>
        /// Same steps as SpawnWaypointSprites, but with a weaker -X bias (-0.5 with 0.3 of jitter),
        /// and the waypoint Kind is copied without remapping.
        /// </summary>
        public void SpawnWaypointTrail(int amount, int index)
        {
            int spawnCount = amount / (4 - MainGame2.DetailLevel);
            for (int i = 0; i < spawnCount; i++)
            {
                this.FindFreeSprite();
                this.Sprites[this.NextSpriteIndex].Origin = MainGame2.Route.Waypoints[index].Position;
                this.Sprites[this.NextSpriteIndex].Origin.X += 4f;
                this.Sprites[this.NextSpriteIndex].Group = 30;
                this.Sprites[this.NextSpriteIndex].Priority = 0;
                this.Sprites[this.NextSpriteIndex].Normal.X = -0.5f + MainGame2.RandomSigned() * 0.3f;
                this.Sprites[this.NextSpriteIndex].Normal.Y = MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Normal.Z = MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Slot = MainGame2.Route.Waypoints[index].Kind;
                this.Sprites[this.NextSpriteIndex].IsEnabled = false;
            }
        }

        /// <summary>
        /// One Slot 4 sprite, moved off position by half of RandomVector and given velocity as its
        /// motion. screenSpace selects the overlay projection in Update.
        /// </summary>
        public void SpawnSprite(Vector3 position, Vector3 velocity, bool screenSpace)
        {
            this.FindFreeSprite();
            this.Sprites[this.NextSpriteIndex].Origin = position + MainGame2.RandomVector() * 0.5f;
            this.Sprites[this.NextSpriteIndex].Group = 30;
            this.Sprites[this.NextSpriteIndex].Priority = 0;
            this.Sprites[this.NextSpriteIndex].Normal = velocity;
            this.Sprites[this.NextSpriteIndex].IsEnabled = screenSpace;
            this.Sprites[this.NextSpriteIndex].Slot = 4;
        }
        
        /// <summary>
        /// Places a motionless sprite with the caller's kind as Slot. Kind 3 makes Update use
        /// position directly as a screen point.
        /// </summary>
        public void SpawnSpriteKind(Vector3 position, int kind)
        {
            this.FindFreeSprite();
            this.Sprites[this.NextSpriteIndex].Origin = position;
            this.Sprites[this.NextSpriteIndex].Group = 30;
            this.Sprites[this.NextSpriteIndex].Priority = 0;
            this.Sprites[this.NextSpriteIndex].Normal = Vector3.Zero;
            this.Sprites[this.NextSpriteIndex].IsEnabled = false;
            this.Sprites[this.NextSpriteIndex].Slot = kind;
        }

        /// <summary>
        /// Moves the cursor forward past live sprites without wrapping to search again. On passing
        /// slot 1199 it sets the cursor to 0 and returns, and the caller then writes slot 0 whether
        /// or not it is live. Example: cursor at 1195 with slots 1195 to 1199 all live, so the next
        /// sprite lands in slot 0.
        /// </summary>
        public void FindFreeSprite()//search null space for Effect
        {
            while (this.Sprites[this.NextSpriteIndex].Group != 0)
            {
                MainGame2.Effects.NextSpriteIndex++;
                if (MainGame2.Effects.NextSpriteIndex >= 1200)
                {
                    this.NextSpriteIndex = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// Spawns amount sprites at position with a velocity of twice direction plus jitter,
        /// tripled in screen-space mode, which also sets IsEnabled. Kind 1 gives Slot 1 and any
        /// other kind Slot 5. amount is not divided by DetailLevel. The slot search is inline:
        /// reaching the end of the array sets the cursor to 0 and ends the whole chain, so fewer
        /// than amount sprites may appear.
        /// </summary>
        public void SpawnChain(int amount, Vector3 position, Vector3 direction, bool screenSpace, int kind)
        {
            int spawned = 0;
            while(spawned<amount)
            {
                while (MainGame2.Effects.Sprites[MainGame2.Effects.NextSpriteIndex].Group != 0)
                {
                    MainGame2.Effects.NextSpriteIndex++;
                    if (this.NextSpriteIndex >= 1200)
                    {
                        this.NextSpriteIndex = 0;
                        return;
                    }
                }
                this.Sprites[this.NextSpriteIndex].Origin = position;
                this.Sprites[this.NextSpriteIndex].Group = 30;
                this.Sprites[this.NextSpriteIndex].Priority = 0;
                this.Sprites[this.NextSpriteIndex].Normal.X = direction.X * 2f + MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Normal.Y = direction.Y * 2f + MainGame2.RandomSigned() * 0.5f;
                this.Sprites[this.NextSpriteIndex].Normal.Z = direction.Z * 2f + MainGame2.RandomSigned() * 0.5f;
                if (screenSpace)
                {
                    this.Sprites[this.NextSpriteIndex].Normal *= 3f;
                }
                if (kind == 1)
                {
                    this.Sprites[this.NextSpriteIndex].Slot = 1;
                }
                else
                {
                    this.Sprites[this.NextSpriteIndex].Slot = 5;
                }
                this.Sprites[this.NextSpriteIndex].IsEnabled = screenSpace;
                spawned++;
            }
        }
        


        /// <summary>
        /// Walks the cursor forward, wrapping at 1536, until it finds a slot with Index 0, starting
        /// with the slot under the cursor. It has no exit for a full pool, so it must only run
        /// while ParticleCount is under 1536; every particle spawner checks that first.
        /// </summary>
        public void FindFreeParticle()//Space for next Element
        {
            while (this.Particles[this.NextParticleIndex].Index != 0)
            {
                this.NextParticleIndex++;
                if (this.NextParticleIndex >= 1536)
                {
                    this.NextParticleIndex = 0;
                }
            }
        }
        /// <summary>
        /// Same search for Debris. It relies on DebrisCount being under 1024, which SpawnDebris,
        /// SpawnDirectedDebris and SpawnDebrisEmbers check first.
        /// </summary>
        public void FindFreeDebris()//Space for next Element
        {
            while (this.Debris[this.NextDebrisIndex].Index != 0)
            {
                this.NextDebrisIndex++;
                if (this.NextDebrisIndex >= 1024)
                {
                    this.NextDebrisIndex = 0;
                }
            }
        }

        /// <summary>
        /// Claims the first flare with FrameCounter 0, scanning from slot 0. If all 70 are busy, it
        /// returns before FlareCounter moves. value is stored in StepCounter, which the text pass
        /// of Render prints, and phase picks world or screen placement in Update.
        /// </summary>
        public void SpawnFlare(Vector3 position, int value, int phase)
        {
            int slot = 0;
            while (this.Flares[slot].FrameCounter != 0)
            {
                slot++;
                if (slot == 70)
                {
                    return;
                }
            }
            MainGame2.Effects.Flares[slot].FrameCounter = 60;
            MainGame2.Effects.Flares[slot].Phase = phase;
            MainGame2.Effects.Flares[slot].StepCounter = value;
            this.FlareCounter += 1;
            // The angle is -20 degrees times FlareCounter. FlareCounter 1 gives an offset of
            // (0.94, -1.03, 0) before rotation, on an ellipse 1 wide and 3 tall, and 18 flares
            // complete a full turn.
            float circleX = (float)Math.Cos((double)MathHelper.ToRadians((float)(-(float)this.FlareCounter * 20)));
            float circleY = (float)Math.Sin((double)MathHelper.ToRadians((float)(-(float)this.FlareCounter * 20)));
            Vector3 offset = new Vector3(circleX * 1f, circleY * 3f, 0f);
            // The X-Y ellipse is turned by the camera's rotation before being added to the world
            // position.
            offset = Vector3.Transform(offset, MainGame2.Camera.Rotation);
            // The anchor sits 5 units toward -X from position, with small random jitter on each
            // axis.
            MainGame2.Effects.Flares[slot].Position.X = -5f + position.X + (MainGame2.RandomFloat() - 0.5f) * 0.3f;
            MainGame2.Effects.Flares[slot].Position.Y = position.Y + (MainGame2.RandomFloat() - 0.5f) * 0.7f;
            MainGame2.Effects.Flares[slot].Position.Z = position.Z + (MainGame2.RandomFloat() - 0.5f) * 0.7f;
            MainGame2.Effects.Flares[slot].Position += offset;
            // On the four boss stages the computed point is discarded: the flare is pinned to
            // (-10,0,0) and forced to phase 0, so Update projects it from that world point.
            if (MainGame2.CurrentStage == LevelId.BOSS1 || MainGame2.CurrentStage == LevelId.BOSS2 || MainGame2.CurrentStage == LevelId.BOSS3 || MainGame2.CurrentStage == LevelId.BOSS4)
            {
                MainGame2.Effects.Flares[slot].Phase = 0;
                MainGame2.Effects.Flares[slot].Position = Vector3.UnitX * -10f;
            }
        }

        /// <summary>
        /// Exhaust from a moving part: amount directed debris streaks along direction.
        /// </summary>
        public void Emit(Vector3 position, int amount, Vector3 direction)
        {
            // Goes through the same detail-level division and capacity check as
            // SpawnDirectedDebris, so a small amount can spawn nothing.
            this.SpawnDirectedDebris(position, amount, direction);
        }

        /// <summary>
        /// Draws the live flares at their screen points into the SpriteBatch the caller has begun.
        /// The text pass writes each flare's value, the other pass its glow; both fade out over
        /// the 60-frame life.
        /// </summary>
        public void Render(bool textPass)
        {
            for (int i = 0; i < 70; i++)
            {
                if (this.Flares[i].FrameCounter > 0)
                {
                    Vector2 position = new Vector2(this.Flares[i].Direction.X, this.Flares[i].Direction.Y);
                    // FrameCounter 60 gives full alpha, 30 gives 0.5 and 1 gives about 0.017.
                    float alpha = this.Flares[i].FrameCounter / 60f;
                    if (textPass)
                    {
                        // The text uses a zero origin, so its top-left corner sits on the flare
                        // point, scaled by ScreenScale.
                        MainGame2.SpriteBatch.DrawString(MainGame2.FontSmall, this.Flares[i].StepCounter.ToString(), position, Color.White * alpha, 0f, Vector2.Zero, MainGame2.ScreenScale, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        // Draws atlas entry 12. The origin (32,32) is the point of that image
                        // placed on the flare point, and ScreenScale applies as for the text.
                        MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, position, MainGame2.SpriteAtlas.SourceRectangle(12), Color.White * alpha, 0f, new Vector2(32f, 32f), MainGame2.ScreenScale, SpriteEffects.None, 0f);
                    }
                }
            }
        }

    }
}
