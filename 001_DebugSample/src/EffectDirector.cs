/*
 * Owns twelve particle emitter layers and decides each frame where new particles appear and which
 * layers are refreshed and drawn. CreateLayers must run before Update or Draw, since both call
 * into the layer fields. It loads each layer, gives it a draw order and adds it to the game
 * components. Update spawns debris through the camera transform. Depending on phase, stage and
 * boss phase, it also spawns rain bursts at fixed points or meteors, then advances the
 * DebrisParticle list and refreshes the layer views. ColorFader, also here, draws a full-screen
 * colour overlay driven by ColorLerp.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;using Microsoft.Xna.Framework.Storage;
using Nuclex.Input;
using CustomModelAnimation;
using Microsoft.Xna.Framework.Audio;
using System.Windows.Forms;

using Microsoft.Xna.Framework.Graphics.PackedVector;

    public sealed class EffectDirector
    {
        /// <summary>
        /// Every layer field stays null until CreateLayers assigns it.
        /// </summary>
        public EffectEmitter beamLayer;

        public EffectEmitter glowLayer;
        public EffectEmitter trailLayer;
        public EffectEmitter ringLayer;
        public EffectEmitter dustLayer;
        public EffectEmitter fireLayer;
        public EffectEmitter smokeLayer;
        public EffectEmitter shockLayer;
        public EffectEmitter debrisLayer;

        public EffectEmitter sparkLayer;
        public EffectEmitter rainLayer;
        public EffectEmitter meteorLayer;


  
        /// <summary>
        /// Number of debris particles SpawnDebris adds on each in-game frame; SetSpawnRate
        /// recomputes it.
        /// </summary>
        public int spawnMultiplier = 1;

        /// <summary>
        /// UpdateEmitters keeps an entry while its Advance returns true and removes it otherwise;
        /// nothing in this class adds entries.
        /// </summary>
        public List<DebrisParticle> emitters = new List<DebrisParticle>();

        public EffectDirector()
        {


        }



        //エフェクトを初期化
        public void CreateLayers(Game game, ContentManager content, GameComponentCollection gameComponents)
        {
            beamLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609243));
            glowLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609267));

            trailLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609292));
            ringLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609323));
            dustLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609353));
            fireLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609376));
            smokeLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182609397));

            shockLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182607371));
            debrisLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182607391));
            sparkLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182607408));
            rainLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182607428));
            meteorLayer = new EffectEmitter(game, content, StringResolver.DecodeString(1182607448));
   

            // Lower DrawOrder values draw earlier among the game's drawable components. Debris
            // shares 100 with dust, spark shares 200 with trail, and beam and glow share 400.
            dustLayer.DrawOrder = 100;
            trailLayer.DrawOrder = 200;
            ringLayer.DrawOrder = 300;
            beamLayer.DrawOrder = 400;
            glowLayer.DrawOrder = 400;
            fireLayer.DrawOrder = 500;
            smokeLayer.DrawOrder = 500;

            shockLayer.DrawOrder = 600;

            rainLayer.DrawOrder = 700;
            meteorLayer.DrawOrder = 700;
            debrisLayer.DrawOrder = 100;
            sparkLayer.DrawOrder = 200;
            

            // Adding the layers hands them to the game's component loop, on top of the direct
            // UpdateView and DrawParticles calls made by this class.
            gameComponents.Add(beamLayer);
            gameComponents.Add(glowLayer);

            gameComponents.Add(trailLayer);
            gameComponents.Add(ringLayer);
            gameComponents.Add(dustLayer);
            gameComponents.Add(fireLayer);
            gameComponents.Add(smokeLayer);

            gameComponents.Add(shockLayer);
            gameComponents.Add(debrisLayer);

            gameComponents.Add(sparkLayer);
            gameComponents.Add(rainLayer);
            gameComponents.Add(meteorLayer);
        }


        public void Update(GameTime gameTime)
        {

            MainGame2.UpdateStep = 12;

            if (MainGame2.CurrentPhase == GameScene.INGAME)
            {
                // Debris is added on every in-game frame, whatever the stage.
                SpawnDebris();

                // Relies on LevelId ordering: every level from SECTOR1_1 up to but not including
                // SECTOR2_1 gets these bursts.
                if (MainGame2.CurrentStage >= LevelId.SECTOR1_1 && MainGame2.CurrentStage < LevelId.SECTOR2_1)
                {
                    // FrameCount modulo 6 cycles through six fixed points, one burst per frame.
                    // For example, frame 12 uses point 0 and frame 13 uses point 1.
                    int rand = MainGame2.FrameCount % 6;


                    switch (rand)
                    {
                        case 0:
                            SpawnBurst(new Vector3(9573.64f, 1399.24f, -10960.15f), 1);
                            break;
                        case 1:
                            SpawnBurst(new Vector3(12653.54f, 1717.98f, -3994.04f), 1);
                            break;
                        case 2:
                            SpawnBurst(new Vector3(9599.05f, 1770.98f, 3433.48f), 1);
                            break;
                        case 3:
                            SpawnBurst(new Vector3(367.50f, 1770.98f, 3463.64f), 1);
                            break;
                        case 4:
                            SpawnBurst(new Vector3(-4381.06f, 1770.98f, -3870.30f), 1);
                            break;
                        case 5:
                            SpawnBurst(new Vector3(-382.83f, 1798.47f, -10924.80f), 1);
                            break;
                    }

                    // True on frames 1, 11, 21 and so on, which gives an extra burst at a seventh
                    // point every ten frames.
                    if (MainGame2.FrameCount % 10 == 1)
                    {
                        SpawnBurst(new Vector3(4546.01f, -2501.06f, -4069.12f), 1);
                    }
                }
                
                // In SECTOR3_1 after frame 6100, one meteor every ten frames, spread ±100 on x and
                // z and 0 to 2000 on y.
                if (MainGame2.CurrentStage == LevelId.SECTOR3_1 && MainGame2.FrameCount > 6100)
                {
                    if (MainGame2.FrameCount % 10 == 1)
                        meteorLayer.AddParticle(new Vector3(
                            ((float)MainGame2.Rng.NextDouble() - 0.5f) * (200f),
                            ((float)MainGame2.Rng.NextDouble() - 0.5f) * (2000f) + 1000f,
                            ((float)MainGame2.Rng.NextDouble() - 0.5f) * (200f)),
                            Vector3.Zero);
                }

                if (MainGame2.CurrentStage == LevelId.BOSS4)
                {
                    // On frames 1, 6, 11 and so on, one meteor spread ±150 on x and z and -300 to
                    // -200 on y.
                    if (MainGame2.FrameCount % 5 == 1)
                    {

                        if (MainGame2.BossPhase == 0)
                        {
                            meteorLayer.AddParticle(new Vector3(
                                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f),
                                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (100f) - 250f,
                                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f)),
                                Vector3.Zero);
                        }
                        else
                        {
                            // After boss phase 0 the x spread is shifted by +150, to 0..300.
                            meteorLayer.AddParticle(new Vector3(
                                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f) + 150f,
                                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (100f) - 250f,
                                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f)),
                                Vector3.Zero);
                             
                        }
                    }
                }
            }
            // Runs outside the INGAME check, so DebrisParticle entries keep advancing in every
            // phase.
            UpdateEmitters(gameTime);


            beamLayer.UpdateView();
            glowLayer.UpdateView();

            trailLayer.UpdateView();
            ringLayer.UpdateView();
            dustLayer.UpdateView();
            fireLayer.UpdateView();
            smokeLayer.UpdateView();

            // The shock layer alone refreshes its view in billboard form.
            shockLayer.UpdateViewBillboard();

            sparkLayer.UpdateView();
            debrisLayer.UpdateView();

            // Rain and meteor views refresh under the same conditions Draw uses for them: on the
            // STAGE1 or STAGE4 menu respectively, or in SECTOR3_1 for both.
            if (MainGame2.CurrentMenu == MainStage.STAGE1 || MainGame2.CurrentStage == LevelId.SECTOR3_1)
                rainLayer.UpdateView();

            if (MainGame2.CurrentMenu == MainStage.STAGE4 || MainGame2.CurrentStage == LevelId.SECTOR3_1)
                meteorLayer.UpdateView();
        }

        /// <summary>
        /// mainPass picks the pass: false draws only the shock layer, true draws all the others.
        /// </summary>
        public void Draw(GameTime gameTime, bool mainPass)
        {
            if (!mainPass)
            {
                shockLayer.DrawParticles(gameTime);
            }
            else
            {
                sparkLayer.DrawParticles(gameTime);

                beamLayer.DrawParticles(gameTime);
                glowLayer.DrawParticles(gameTime);

                trailLayer.DrawParticles(gameTime);
                ringLayer.DrawParticles(gameTime);
                dustLayer.DrawParticles(gameTime);
                fireLayer.DrawParticles(gameTime);
                smokeLayer.DrawParticles(gameTime);
                debrisLayer.DrawParticles(gameTime);

                if (MainGame2.CurrentMenu == MainStage.STAGE1 || MainGame2.CurrentStage == LevelId.SECTOR3_1)
                    rainLayer.DrawParticles(gameTime);

                if (MainGame2.CurrentMenu == MainStage.STAGE4 || MainGame2.CurrentStage == LevelId.SECTOR3_1)
                    meteorLayer.DrawParticles(gameTime);
            }
        }

        /// <summary>
        /// Integer division: baseRate 8 at EffectLevel 1 gives 8 / 4 = 2; at EffectLevel 3, 8 / 2 = 4. A
        /// result of zero or less means SpawnDebris adds nothing.
        /// </summary>
        public void SetSpawnRate(int baseRate)
        {
            spawnMultiplier = baseRate / (5 - MainGame2.EffectLevel);
        }

        private void SpawnDebris()
        {
            // Each point is uniform inside a 400-unit cube around the origin, then passed through
            // Camera.Transform, so the cube moves and turns with that matrix.
            for (int i = 0; i < spawnMultiplier; i++)
            {

                Vector3 pos = new Vector3(
                    ((float)MainGame2.Rng.NextDouble() - 0.5f) * (400f),
                    ((float)MainGame2.Rng.NextDouble() - 0.5f) * (400f),
                    ((float)MainGame2.Rng.NextDouble() - 0.5f) * (400f));

                pos = Vector3.Transform(pos, MainGame2.Camera.Transform);

                debrisLayer.AddParticle(pos, Vector3.Zero);


            }
        }

        /// <summary>
        /// Scatters count rain particles within ±400 on x and z and ±150 on y around center.
        /// </summary>
        public void SpawnBurst(Vector3 center, int count)
        {

            for (int i = 0; i < count; i++)
            {

                Vector3 pos = new Vector3(
                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (800f) + center.X,
                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f) + center.Y,
                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (800f) + center.Z);

                rainLayer.AddParticle(pos, Vector3.Zero);

            }
        }



        /// <summary>
        /// Places count meteors spread ±150 on x and z and ±50 on y around center; a count of zero
        /// or less adds nothing.
        /// </summary>
        public void SpawnMeteors(Vector3 center, int count)
        {

            for (int i = 0; i < count; i++)
            {

                Vector3 pos = new Vector3(
                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f) + center.X,
                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (100f) + center.Y,
                ((float)MainGame2.Rng.NextDouble() - 0.5f) * (300f) + center.Z);

                meteorLayer.AddParticle(pos, Vector3.Zero);

            }
        }


        private void UpdateEmitters(GameTime gameTime)
        {
            // Removing in place and stepping i back keeps the entry that slides into slot i from
            // being skipped. Example: with three entries where entry 0 finishes, entry 1 moves to
            // index 0 and i comes back to 0.
            for (int i = 0; i < emitters.Count; i++)
            {
                if (!emitters[i].Advance(gameTime))
                {
                    emitters.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// remaining counts the frames left in the fade; holdFinal keeps drawing the last colour once
    /// that count is zero.
    /// </summary>
    public struct ColorFader
    {
        public int remaining;
        private ColorLerp lerp;
        public bool holdFinal;

        public void StartFade(Color color, int duration, bool holdAtEnd)
        {
            // The lerp starts from its current colour, so a new fade carries on from where the
            // last one stopped. On a fresh ColorFader that is the default Color, with all channels
            // zero.
            lerp.StartLerp(color, duration);
            remaining = duration;
            holdFinal = holdAtEnd;
        }

        public void StartFade(Color startColor, Color color, int duration, bool holdAtEnd)
        {
            // Sets Current first so StartLerp takes startColor as its starting colour.
            lerp.Current = startColor;
            lerp.StartLerp(color, duration);
            remaining = duration;
            holdFinal = holdAtEnd;
        }

        //色を変える
        public void DrawOverlay()
        {
            // Must run between SpriteBatch.Begin and End, as SpriteBatch.Draw requires. While
            // paused, neither the count nor the colour moves, and this block draws nothing.
            if (remaining > 0 && !(MainGame2.IsPaused))
            {
                remaining--;
                lerp.Advance();
                MainGame2.SpriteBatch.Draw(MainGame2.BlankTexture,
                    new Rectangle(0, 0, MainGame2.ScreenWidth, MainGame2.ScreenHeight),
                    lerp.Current);
            }

            // remaining never drops below zero here, so with holdFinal set the last colour is
            // drawn on every frame after the fade, paused or not.
            if (remaining == 0 && holdFinal == true)
            {
                MainGame2.SpriteBatch.Draw(MainGame2.BlankTexture,
                    new Rectangle(0, 0, MainGame2.ScreenWidth, MainGame2.ScreenHeight),
                    lerp.Current);
            }
        }
    }
