/*
 * Runs the play loop without a window, entirely through MainGame2's static state. The constructor
 * builds the graphics device, content, debris pools, render target and random table once per
 * process and keeps them in static fields. On every test it then reassigns those objects and
 * resets flags, inputs, config and save data. Start loads a stage group the way the title does and
 * can swap in a test's own placements. Frames steps UpdatePlay until play stops or a frame limit
 * is reached. Each test works in a fresh temp working directory that Dispose deletes, and the
 * xUnit collection keeps these tests from running in parallel with others that change the
 * process-wide current directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Pipeline;
using Xunit;

namespace Tests
{
    // Play runs on MainGame2's statics, set up here as Initialize and LoadContent would (the random
    // table is a stand-in), with the stage data of 001_DebugSample/Content and, where a test needs
    // its own, placements of its own.
    [Collection("WorkingDirectory")]
    public partial class PlayTests : IDisposable
    {
        /// <summary>
        /// Static so the costly device and content setup happens only for the first test. Later
        /// tests reuse these objects, and the constructor hands them back to MainGame2 each time.
        /// </summary>
        private static GraphicsDeviceManager graphics;
        private static ContentManager content;
        private static GameScreenComponent screen;
        private static MainGame2.GameObjectPool[] pools;
        private static RenderTarget2D target;
        private static float[] randomTable;
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public PlayTests()
        {
            Directory.CreateDirectory(directory);
            // Any file written through a relative path during the test lands in this folder, which
            // Dispose removes.
            Environment.CurrentDirectory = directory;
            if (graphics == null)
            {
                Game game = new Game();
                graphics = new GraphicsDeviceManager(game);
                ((IGraphicsDeviceManager)graphics).CreateDevice();
                MainGame2.GraphicsManager = graphics;
                string root = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries' folder, one parent at a time, until it finds
                // one that contains 001_DebugSample/Content.
                while (!Directory.Exists(Path.Combine(root, "001_DebugSample", "Content")))
                {
                    root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
                }
                content = new ContentManager(game.Services, Path.Combine(root, "001_DebugSample", "Content"));
                screen = new GameScreenComponent(game);
                pools = new[]
                {
                    new MainGame2.GameObjectPool(2200, 1, false),
                    new MainGame2.GameObjectPool(1500, 5, true),
                    new MainGame2.GameObjectPool(1000, 2, false),
                    new MainGame2.GameObjectPool(1000, 2, true)
                };
                target = new RenderTarget2D(graphics.GraphicsDevice, 1280, 720);
                // The fixed seed gives the same 1000 values in [0, 1) on every run, so play that
                // reads RandomFloats repeats exactly.
                Random random = new Random(1);
                randomTable = new float[1000];
                for (int i = 0; i < randomTable.Length; i++)
                {
                    randomTable[i] = (float)random.NextDouble();
                }
                MainGame2.ContentManager = content;
                MainGame2.Audio.LoadAudio(content);
            }
            // These are reassigned on every test, not only the first one. Other tests, such as
            // UiEditorTests, replace statics like ScreenComponent with objects of their own.
            MainGame2.GraphicsManager = graphics;
            MainGame2.ContentManager = content;
            MainGame2.ScreenComponent = screen;
            MainGame2.BulletDebris = pools[0];
            MainGame2.FixedViewBulletDebris = pools[1];
            MainGame2.EnemyDebris = pools[2];
            MainGame2.FixedViewEnemyDebris = pools[3];
            MainGame2.RenderTarget = target;
            MainGame2.RandomFloats = randomTable;
            MainGame2.Camera.Viewport = new Viewport(0, 0, 1280, 720);
            // A new craft each test, so health and position changed by one test do not carry into
            // the next.
            MainGame2.PlayerCraft = new BossEntity();
            MainGame2.Achievements.Initialize();
            MainGame2.LoadStageContent();
            MainGame2.GameConfig.ApplyDefaultConfig();
            // Save data is reset after the defaults are applied, so counters asserted later
            // (hidan, jisseki) start from a reset state in every test.
            MainGame2.GameConfig.ResetSaveData();
            MainGame2.DebugMode = false;
            MainGame2.DebugMenuVisible = false;
            MainGame2.FreeMoveMode = false;
            MainGame2.PadInput = default(MainGame2.HudLayout);
            MainGame2.IsReplay = false;
            MainGame2.AchievementsDisabled = false;
            MainGame2.ScoreLoadFailed = false;
            MainGame2.IsPaused = false;
            MainGame2.ChallengeClearTimer = 0;
            MainGame2.ChallengeFailTimer = 0;
            // A button left pressed by an earlier test would otherwise keep acting in this one.
            MainGame2.PauseInput.Reset();
            MainGame2.ShotInput.Reset();
            MainGame2.LaserInput.Reset();
            MainGame2.OverdriveInput.Reset();
        }

        public void Dispose()
        {
            // The working directory is restored first, because a directory still in use as the
            // process's current directory may fail to delete.
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(directory, true);
        }

        // A run as the title starts it, on its own placements when placements is given (in a copy
        // of the group's list, which the content keeps).
        internal static void Start(StageGroup group, LevelId stage, params Placedata[] placements)
        {
            MainGame2.LoadStageGroup(group);
            MainGame2.ArenaSelection = group;
            MainGame2.CurrentStage = stage;
            MainGame2.ChangePhase(GameScene.INGAME);
            MainGame2.StartStage();
            MainGame2.ResetPlayer();
            // Passing a bare null to the params array makes placements itself null, so the stage
            // keeps its content placements.
            if (placements != null)
            {
                // The list is copied before one entry is replaced, so the list held by the content
                // is left untouched. The entry at PlaceListIndex is then rebuilt with only the
                // given placements.
                MainGame2.PlaceDataList = new List<Placelist>(MainGame2.PlaceDataList);
                MainGame2.PlaceDataList[MainGame2.PlaceListIndex] = new Placelist();
                MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata.AddRange(placements);
            }
        }

        /// <summary>
        /// Makes a type-1 enemy at (x, 0, 0) that is born on frame birthcnt. Tests often add
        /// Enemy(10000, …), whose birth frame lies far beyond any frame count they run.
        /// </summary>
        private static Placedata Enemy(int birthcnt, float x, int life)
        {
            Placedata place = new Placedata();
            place.birthcnt = birthcnt;
            place.enemytype = 1;
            place.pos = new Vector3(x, 0f, 0f);
            place.life = life;
            return place;
        }

        /// <summary>
        /// Returns how many updates actually ran. That can be fewer than limit once the phase
        /// leaves INGAME or either challenge timer becomes nonzero.
        /// </summary>
        internal static int Frames(int limit)
        {
            int frames = 0;
            while (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.ChallengeClearTimer == 0 && MainGame2.ChallengeFailTimer == 0 && frames < limit)
            {
                MainGame2.UpdatePlay();
                frames++;
            }
            return frames;
        }

        [Fact]
        public void StageSpawnsThePlacementOnItsBirthcntAndRunsItsScript()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, null);
            Placedata first = MainGame2.PlaceDataList[(int)LevelId.SECTOR2_1].placedata[0];

            // With birthcnt B, nothing is active after B updates and one actor is active after B +
            // 1. The spawn therefore lands on the update after the count reaches B.
            Frames(first.birthcnt);
            Assert.Equal(0, MainGame2.ActiveActors);
            Frames(1);
            Assert.Equal(1, MainGame2.ActiveActors);
            CharacterState enemy = Array.Find(MainGame2.EnemyManager.Enemies, e => e.IsPlaying);
            Assert.Equal(first.enemytype, enemy.AnimationIndex);
            Vector3 born = enemy.Clock.Position;
            Frames(30);
            // The enemy moving within 30 frames shows that its move script runs from the spawn
            // onward.
            Assert.NotEqual(born, enemy.Clock.Position);
        }

        [Fact]
        public void SplineMoveThroughThreePointsRunsToItsLastPoint()
        {
            // Builds a type-2 command with loop 30 and param[1] 5 through the points x = 0, 10 and
            // 20. A second command with param[0] 100 follows it in the same Movedata.
            Commandmove spline = new Commandmove();
            spline.type = 2;
            spline.loop = 30;
            spline.param[1] = 5;
            spline.cameraplane = false;
            foreach (float x in new[] { 0f, 10f, 20f })
            {
                spline.transrot.Add(new TransRot { pos = new Vector3(x, 0f, 0f) });
            }
            Movedata move = new Movedata();
            move.command.Add(spline);
            move.command.Add(new Commandmove());
            move.command[1].param[0] = 100;
            Placedata place = Enemy(0, 0f, 10);
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, place, Enemy(10000, 60f, 10));
            // The placement was added to Start's list by reference. Setting movetype now still
            // takes effect, because no frame has run yet. Its value is the index the appended
            // Movedata receives in the copied list.
            place.movetype = MainGame2.MoveDataList.Count;
            MainGame2.MoveDataList = new List<Movedata>(MainGame2.MoveDataList) { move };

            Frames(40);

            CharacterState enemy = Array.Find(MainGame2.EnemyManager.Enemies, e => e.IsPlaying);
            // After 40 frames the X position must round to 20, which is the last spline point.
            Assert.Equal(20f, enemy.Clock.Position.X, 0);
        }

        [Fact]
        public void BulletOverTheCraftTakesHealthOnceInItsCooldown()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            // One frame first, so the craft is in place before bullets are spawned on its
            // position.
            Frames(1);

            for (int i = 0; i < 2; i++)
            {
                MainGame2.Bullets.Spawn(1, 300, 0, MainGame2.PlayerCraft.position, false);
                // Speed 0 keeps each bullet sitting on the craft. LastBullet indexes the bullet
                // just spawned.
                MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock.Speed = 0f;
            }
            Frames(1);

            // Two overlapping bullets cost only one hit: health drops once to 97, and both hidan
            // and HitsTaken count one.
            Assert.Equal(97, MainGame2.PlayerCraft.health);
            Assert.Equal(1, MainGame2.GameConfig.saveData.hidan);
            Assert.Equal(1, MainGame2.RunState.HitsTaken);
        }

        [Theory]
        [InlineData(StageGroup.REACTOR, 10, 120, 11)]
        [InlineData(StageGroup.SECTOR1, 50, 200, 51)]
        [InlineData(StageGroup.CHALLENGE, 10, 240, 10)]
        public void HealthRegeneratesByArena(StageGroup group, int health, int frames, int expected)
        {
            // This test does not call Start. It sets the arena and stage directly and then ticks
            // the craft alone through UpdateBoss.
            MainGame2.ArenaSelection = group;
            MainGame2.CurrentStage = LevelId.SECTOR2_1;
            MainGame2.ResetPlayer();
            MainGame2.PlayerCraft.health = health;

            for (int i = 0; i < frames; i++)
            {
                MainGame2.PlayerCraft.UpdateBoss();
            }

            // For example, REACTOR goes from 10 to 11 over 120 frames, SECTOR1 from 50 to 51 over
            // 200 frames, and CHALLENGE stays at 10 over 240 frames.
            Assert.Equal(expected, MainGame2.PlayerCraft.health);
        }

        [Fact]
        public void HeldShotButtonDestroysTheEnemyAheadForItsScore()
        {
            // The enemy at x 12 with life 3 is born on frame 0. Holding shot for up to 120 frames
            // must destroy it.
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(0, 12f, 3), Enemy(10000, 60f, 10));
            MainGame2.ShotInput.Press();

            Frames(120);

            Assert.Equal(0, MainGame2.ActiveActors);
            // The whole score must equal StageInfo.GetCell(1, 0, 1), which is what this kill is
            // worth.
            Assert.Equal((ulong)MainGame2.StageInfo.GetCell(1, 0, 1), MainGame2.Session.TotalScore);
        }

        [Fact]
        public void PartDamageScoresEachPartAndTheBodyDestroysTheEnemy()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Placedata boss = Enemy(0, 30f, 0);
            boss.enemytype = 9;
            // Inserted into the copy that Start made, at index 0, so SpawnFrom(stage, 0) spawns
            // this type-9 enemy immediately.
            MainGame2.PlaceDataList[(int)LevelId.SECTOR2_1].placedata.Insert(0, boss);
            int slot = MainGame2.EnemyManager.SpawnFrom((int)LevelId.SECTOR2_1, 0);

            // With second argument 1, damage of 9 scores nothing. One more point of damage brings
            // the score to 10.
            MainGame2.EnemyManager.Damage(slot, 1, 9);
            Assert.Equal(0UL, MainGame2.Session.TotalScore);
            MainGame2.EnemyManager.Damage(slot, 1, 1);
            Assert.Equal(10UL, MainGame2.Session.TotalScore);
            // Damage of 2500 with second argument 0 brings the total to 310. It ends the enemy and
            // leaves a pickup whose FrameX reads 600 right after spawning.
            MainGame2.EnemyManager.Damage(slot, 0, 2500);

            Assert.Equal(310UL, MainGame2.Session.TotalScore);
            Assert.False(MainGame2.EnemyManager.Enemies[slot].IsPlaying);
            Assert.Equal(600, MainGame2.Pickups.Pickups[0].FrameX);
            Assert.Equal(0, MainGame2.Pickups.Pickups[0].FrameY);
        }

        [Fact]
        public void LaserChargesWhileHeldAndOverdriveNeedsAFullGaugeHeld21Frames()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            MainGame2.LaserInput.Press();
            MainGame2.OverdriveInput.Press();
            // After 20 held frames the charge is 20 and overdrive has not started. On frame 21 the
            // gauge empties and OverdriveFrame becomes positive.
            Frames(20);
            Assert.Equal(20, MainGame2.RunState.LaserCharge);
            Assert.Equal(0, MainGame2.RunState.OverdriveFrame);
            Frames(1);
            Assert.Equal(0, MainGame2.RunState.OverdriveGauge);
            Assert.True(MainGame2.RunState.OverdriveFrame > 0);
            Frames(10);
            // After 31 held frames the charge reads 25, not 31.
            Assert.Equal(25, MainGame2.RunState.LaserCharge);
            MainGame2.LaserInput.Release();
            MainGame2.OverdriveInput.Release();
            Frames(1);
            // Releasing the laser clears the charge on the next frame. OverdriveFrame is back to 0
            // within the following 260 frames.
            Assert.Equal(0, MainGame2.RunState.LaserCharge);
            Frames(260);
            Assert.Equal(0, MainGame2.RunState.OverdriveFrame);
        }

        [Fact]
        public void PickupUnderTheCraftApplies()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Frames(1);
            MainGame2.PlayerCraft.health = 50;
            MainGame2.RunState.OverdriveGauge = 6000;
            // Pickup types 0 and 2 are spawned on the craft's screen point. One frame later health
            // has gone from 50 to 70 and the gauge from 6000 to 10000.
            MainGame2.Pickups.SpawnPickup(MainGame2.PlayerCraft.screenPoint, 0);
            MainGame2.Pickups.SpawnPickup(MainGame2.PlayerCraft.screenPoint, 2);

            Frames(1);

            Assert.Equal(70, MainGame2.PlayerCraft.health);
            Assert.Equal(10000, MainGame2.RunState.OverdriveGauge);
        }

        [Fact]
        public void TimeAttackKeepsQuarterSplitsAndEndsWhenTimeIsUp()
        {
            Start(StageGroup.CCREACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Assert.True(MainGame2.Session.IsTimeAttack);
            // StageTicks is set one below a quarter of TimeAttackFrames, so the next frame crosses
            // the first split and records the score of 500 set here.
            MainGame2.StageTicks = MainGame2.TimeAttackFrames / 4 - 1;
            MainGame2.Session.TotalScore = 500UL;
            Frames(1);
            // One below the full time, so the next frame records split 4 as 900 and ends the run.
            // GameOverWait stays false, unlike the lost-craft case below.
            MainGame2.StageTicks = MainGame2.TimeAttackFrames - 1;
            MainGame2.Session.TotalScore = 900UL;
            Frames(1);

            Assert.Equal(500UL, MainGame2.SplitScore1);
            Assert.Equal(900UL, MainGame2.SplitScore4);
            Assert.Equal(GameScene.GAMEOVER, MainGame2.CurrentPhase);
            Assert.False(MainGame2.GameOverWait);
        }

        [Fact]
        public void LostCraftEndsTheRunInTheGameOverThatWaits()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            // Forty frames of play run before health is set to 0. On the next frame the phase
            // becomes GAMEOVER with GameOverWait true.
            Frames(40);
            MainGame2.PlayerCraft.health = 0;
            Frames(1);

            Assert.Equal(GameScene.GAMEOVER, MainGame2.CurrentPhase);
            Assert.True(MainGame2.GameOverWait);
        }

        [Fact]
        public void BulletsCancelledByTheChargeShotCountTowardTheirAchievement()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Frames(1);
            // The counter starts one below 100000, so a single cancelled bullet reaches it. The
            // check before any frame runs shows the flag is not yet set.
            MainGame2.GameConfig.saveData.jisseki[13] = 99999UL;
            MainGame2.PlayerCraft.SpawnChargeShot();
            // The bullet sits still on the first segment of the charge shot, so one frame of play
            // cancels it.
            MainGame2.Bullets.Spawn(1, 300, 0, MainGame2.PlayerShots.segments[0].position, false);
            MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock.Speed = 0f;
            MainGame2.Achievements.CheckProgress();
            Assert.False(MainGame2.GameConfig.saveData.jissekiFlag[13]);

            Frames(1);
            MainGame2.Achievements.CheckProgress();

            Assert.Equal(100000UL, MainGame2.GameConfig.saveData.jisseki[13]);
            Assert.True(MainGame2.GameConfig.saveData.jissekiFlag[13]);
            // A popup entry must exist whose successes is 13 and attempts is 300.
            Assert.Contains(MainGame2.Achievements.Popups, p => p.successes == 13 && p.attempts == 300);
        }

        [Fact]
        public void CraftHeldAtTheTopKeepsItsProjectedPointOverItsScreenX()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            // Fifty frames pass before Up is held for 40 frames.
            Frames(50);
            MainGame2.UpInput.Press();
            Frames(40);
            MainGame2.UpInput.Release();

            Vector3 point = MainGame2.ProjectBackground(MainGame2.PlayerCraft.projectedPosition);
            // The craft's projected point, passed through ProjectBackground, must land within 100
            // on X of screenAnchor.
            Assert.InRange(point.X - MainGame2.PlayerCraft.screenAnchor.X, -100f, 100f);
        }

        [Fact]
        public void BulletThatHitsTheCraftAtLaserCharge23IsNotCancelledAgain()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Frames(1);
            MainGame2.LaserInput.Press();
            // One frame plus 22 held frames, so the laser charge reaches 23 on the frame in which
            // the bullet hits.
            Frames(22);
            MainGame2.Bullets.Spawn(1, 300, 0, MainGame2.PlayerCraft.position, false);
            MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock.Speed = 0f;
            Frames(1);
            MainGame2.LaserInput.Release();

            Assert.Equal(97, MainGame2.PlayerCraft.health);
            Assert.Equal(0, MainGame2.LiveBulletCount);
            // The hit costs 3 health and removes the bullet. BulletsShotDown stays 0, so the same
            // bullet is not counted again as cancelled.
            Assert.Equal(0, MainGame2.RunState.BulletsShotDown);
        }

        [Fact]
        public void SixteenthPickupWhileFifteenAreLiveIsDropped()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Frames(1);
            for (int i = 0; i < 16; i++)
            {
                // Sixteen pickups are spawned at the origin within a single frame.
                MainGame2.Pickups.SpawnPickup(Vector3.Zero, 1);
            }
            Frames(1);

            // Every slot of the Pickups array must read 599, one below the 600 a fresh pickup
            // shows, so every slot is filled and has run one frame.
            Assert.All(MainGame2.Pickups.Pickups, p => Assert.Equal(599, p.FrameX));
        }

        [Fact]
        public void EmbersOfTheLostCraftFadeToNothingWithoutRedOrAlphaWrapping()
        {
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, Enemy(10000, 60f, 10));
            Frames(40);
            MainGame2.PlayerCraft.health = 0;
            Frames(1);
            // Effects are ticked 70 more times on their own after the craft is lost.
            for (int i = 0; i < 70; i++)
            {
                MainGame2.Effects.Update();
            }

            int embers = 0;
            for (int j = 0; j < 1536; j++)
            {
                // Particles with Flags 3 and a positive Index count as embers. Each one owns the
                // two vertices at j*2 and j*2+1.
                if (MainGame2.Effects.Particles[j].Flags == 3 && MainGame2.Effects.Particles[j].Index > 0)
                {
                    embers++;
                    Assert.Equal(0, MainGame2.VertexBufferA[j * 2].Color.A);
                    Assert.Equal(0, MainGame2.VertexBufferA[j * 2 + 1].Color.R);
                    Assert.Equal(0, MainGame2.VertexBufferA[j * 2 + 1].Color.G);
                    Assert.Equal(0, MainGame2.VertexBufferA[j * 2 + 1].Color.A);
                }
            }
            // Requiring at least one ember keeps the color checks from passing on an empty loop.
            Assert.True(embers > 0);
        }
    }
}
