/*
 * Runs up to 15 screen-space pickups that home in on the player's screen point. SpawnPickup claims
 * a free slot and gives it FrameX = 600 as its remaining lifetime. UpdatePickups moves each live
 * pickup through MovePickup, then applies its effect by FrameY when the player comes within range.
 * A slot is live while FrameX > 0, so a pickup that is never collected expires after 600 updates.
 * ClearAll empties every slot.
 */
using Microsoft.Xna.Framework;
using System;

    /// <summary>
    /// Reset clears only Ticks. Limit keeps its value.
    /// </summary>
    public struct Cooldown
    {
        public int Ticks;
        public int Limit;
        public void Reset()
        {
            this.Ticks = 0;
        }
    }

    public sealed class PickupManager
    {
        public int ActiveCount;
        /// <summary>
        /// All 15 slots are created up front and reused. The loops below repeat the literal 15.
        /// </summary>
        public SpriteFrame[] Pickups = new SpriteFrame[0xf];
        public Cooldown[] Cooldowns = new Cooldown[10];
        public Rectangle[] FrameRects = new Rectangle[7];
        public PickupManager()
        {
            this.ActiveCount = 0;
            for (int i = 0; i < 15; i++)
            {
                this.Pickups[i] = new SpriteFrame();
            }
            for (int j = 0; j < 10; j++)
            {
                this.Cooldowns[j].Reset();
            }
            // Seven 128 by 128 cells on a two-column sheet, filled row by row: (0,0), (128,0),
            // (0,128), (128,128), (0,256), (128,256) and (0,384).
            this.FrameRects[0] = new Rectangle(0, 0, 0x80, 0x80);
            this.FrameRects[1] = new Rectangle(0x80, 0, 0x80, 0x80);
            this.FrameRects[2] = new Rectangle(0, 0x80, 0x80, 0x80);
            this.FrameRects[3] = new Rectangle(0x80, 0x80, 0x80, 0x80);
            this.FrameRects[4] = new Rectangle(0, 0x100, 0x80, 0x80);
            this.FrameRects[5] = new Rectangle(0x80, 0x100, 0x80, 0x80);
            this.FrameRects[6] = new Rectangle(0, 0x180, 0x80, 0x80);
        }

        /// <summary>
        /// Frees every pickup by zeroing FrameX and clears every cooldown's Ticks. The slot objects
        /// themselves are kept.
        /// </summary>
        public void ClearAll()
        {
            this.ActiveCount = 0;
            for (int i = 0; i < 15; i++)
            {
                this.Pickups[i].FrameX = 0;
            }
            for (int j = 0; j < 10; j++)
            {
                this.Cooldowns[j].Ticks = 0;
            }
        }

        public void UpdatePickups()
        {
            MainGame2.UpdateCheckpoint = 30;
            for (int i = 0; i < 15; i++)
            {
                if (this.Pickups[i].FrameX > 0)
                {
                    // The pickup moves before the range check, so the test uses its new position.
                    // A pickup whose FrameX reaches 0 in this step can still be collected on the
                    // same update.
                    this.MovePickup(this.Pickups[i]);
                    // Collected when screenPoint is within 50 * ScreenScale of the pickup on both axes.
                    if ((((MainGame2.PlayerCraft.screenPoint.X > (this.Pickups[i].Origin.X - (50f * MainGame2.ScreenScale))) && (MainGame2.PlayerCraft.screenPoint.X < (this.Pickups[i].Origin.X + (50f * MainGame2.ScreenScale)))) && (MainGame2.PlayerCraft.screenPoint.Y > (this.Pickups[i].Origin.Y - (50f * MainGame2.ScreenScale)))) && (MainGame2.PlayerCraft.screenPoint.Y < (this.Pickups[i].Origin.Y + (50f * MainGame2.ScreenScale))))
                    {
                        this.Pickups[i].FrameX = 0;
                        // This cue plays on every collection, whatever the kind.
                        MainGame2.Audio.PlayListenerCue();
                        switch (this.Pickups[i].FrameY)
                        {
                            // Kind 0 adds 20 health, capped at 100. For example, 90 becomes 100.
                            case 0:
                                MainGame2.PlayerCraft.health += 20;
                                if (MainGame2.PlayerCraft.health > 100)
                                {
                                    MainGame2.PlayerCraft.health = 100;
                                }
                                MainGame2.HealthPickupCount++;
                                continue;

                            case 1:
                                // Kind 1 sets OrbCount to 6 and clears SegmentGauge, without
                                // touching the overdrive gauge.
                                MainGame2.RunState.OrbCount = 6;
                                MainGame2.RunState.SegmentGauge = 0;
                                MainGame2.Audio.PlayCueFromLeft();
                                MainGame2.RunState.NewestOrbFade = 10;
                                continue;

                            // Only kind 2 falls through to the gauge code below. Other kinds are
                            // removed and play the cue, but have no further effect.
                            case 2:
                                break;

                            default:
                                continue;
                        }
                        // Adds 5000 up to a cap of 10000. Reaching the cap plays the cue again and
                        // sets GaugeFullFrames to 180. For example, 6000 reaches the cap, and a value already
                        // at 10000 gets nothing.
                        if (MainGame2.RunState.OverdriveGauge < 0x2710)
                        {
                            MainGame2.RunState.OverdriveGauge += 0x1388;
                            if (MainGame2.RunState.OverdriveGauge >= 0x2710)
                            {
                                MainGame2.RunState.OverdriveGauge = 0x2710;
                                MainGame2.Audio.PlayListenerCue();
                                MainGame2.ScreenComponent.GaugeFullFrames = 180;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scale is reused as velocity. The pickup moves 4 * ScreenScale per update straight toward
        /// screenPoint. For example, with an offset of (30, 40) the distance is 50 and the step is (2.4,
        /// 3.2) * ScreenScale. A zero distance is treated as 1 to avoid dividing by zero.
        /// </summary>
        public void MovePickup(SpriteFrame pickup)
        {
            MainGame2.UpdateCheckpoint = 0x1f;
            double distance = Math.Sqrt((double)(((MainGame2.PlayerCraft.screenPoint.X - pickup.Origin.X) * (MainGame2.PlayerCraft.screenPoint.X - pickup.Origin.X)) + ((MainGame2.PlayerCraft.screenPoint.Y - pickup.Origin.Y) * (MainGame2.PlayerCraft.screenPoint.Y - pickup.Origin.Y))));
            // The divisor only scales the zero offset, so a pickup already on screenPoint gets a
            // zero step.
            if (distance == 0.0)
            {
                distance = 1.0;
            }
            pickup.Scale.X = (((MainGame2.PlayerCraft.screenPoint.X - pickup.Origin.X) / ((float)distance)) * 4f) * MainGame2.ScreenScale;
            pickup.Scale.Y = (((MainGame2.PlayerCraft.screenPoint.Y - pickup.Origin.Y) / ((float)distance)) * 4f) * MainGame2.ScreenScale;
            // Each move also uses up one update of the pickup's lifetime.
            pickup.FrameX--;
            pickup.Origin.X += pickup.Scale.X;
            pickup.Origin.Y += pickup.Scale.Y;
        }

        /// <summary>
        /// Takes the first free of the 15 slots, scanning from 0. When all are busy the pickup is
        /// dropped.
        /// </summary>
        public void SpawnPickup(Vector3 position, int kind)
        {
            MainGame2.UpdateCheckpoint = 0x20;
            int index = 0;
            while (this.Pickups[index].FrameX > 0)
            {
                index++;
                if (index == 15)
                {
                    return;
                }
            }
            // 600 is the lifetime in updates, counted down by MovePickup. Only X and Y of position
            // are stored.
            this.Pickups[index].FrameX = 600;
            this.Pickups[index].Origin.X = position.X;
            this.Pickups[index].Origin.Y = position.Y;
            // These random ±1 Scale values are replaced by MovePickup's homing step on the first
            // update.
            if (MainGame2.PickupRandom() > 0.5f)
            {
                this.Pickups[index].Scale.X = 1f;
            }
            else
            {
                this.Pickups[index].Scale.X = -1f;
            }
            if (MainGame2.PickupRandom() > 0.5f)
            {
                this.Pickups[index].Scale.Y = 1f;
            }
            else
            {
                this.Pickups[index].Scale.Y = -1f;
            }
            this.Pickups[index].FrameY = kind;
        }
    }
