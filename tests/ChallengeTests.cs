/*
 * Adds four play tests to the partial PlayTests class. Each one sets up a stage through Start, or
 * through the title screen, then advances frames with MainGame2.UpdatePlay or Frames and checks
 * the shared static game state. The first runs the first reactor stage with the shot pressed and
 * collects pickups until the stage changes. The others run challenge levels and check the clear
 * and fail timers, the unlock count kept in saveData, and the first enemy that a challenge entered
 * from the title spawns. Because that state lives in statics on MainGame2, each test sets the
 * level, timer or menu it relies on before starting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

namespace Tests
{
    // The shipped stage set and the challenge mode, on PlayTests' set-up of the game.
    public partial class PlayTests
    {
        [Fact]
        public void ShippedRunDropsEveryPickupAndGoesOnToTheSecondStage()
        {
            MainGame2.DebugMenu = new DebugMenuComponent(new Game());
            MainGame2.DebugMenu.menuData = content.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
            Start(StageGroup.REACTOR, LevelId.SECTOR2_1, null);
            // The shot is pressed once before the loop and is never released inside it.
            MainGame2.ShotInput.Press();
            HashSet<int> pickups = new HashSet<int>();

            // The loop stops as soon as the stage leaves SECTOR2_1, or after 3000 frames. A run
            // that never finishes therefore fails on the stage assertion instead of hanging.
            for (int i = 0; i < 3000 && MainGame2.CurrentStage == LevelId.SECTOR2_1; i++)
            {
                MainGame2.UpdatePlay();
                // A pickup counts once its FrameX is above 0, and its FrameY is recorded. The set
                // keeps each distinct value seen in any frame, not only those alive at the end.
                pickups.UnionWith(MainGame2.Pickups.Pickups.Where(p => p.FrameX > 0).Select(p => p.FrameY));
            }

            Assert.Equal(LevelId.SECTOR2_2, MainGame2.CurrentStage);
            Assert.Equal(GameScene.INGAME, MainGame2.CurrentPhase);
            // The set is sorted before comparing, so its order doesn't matter. It must hold
            // exactly 0, 1 and 2, no more and no fewer.
            Assert.Equal(new[] { 0, 1, 2 }, pickups.OrderBy(k => k));
        }

        // The shipped challenges, each the highest open one in turn, cleared with the laser held; the
        // last opens none.
        [Fact]
        public void EachShippedChallengeClearsInTurnAndOpensTheNext()
        {
            // All five levels run in turn in one test, so each run starts with the unlock the
            // previous one saved. The expected unlock is capped by Math.Min: level 2 clears to 3,
            // while level 4 gives min(5, 4) = 4, so the last challenge opens none.
            for (int level = 0; level < 5; level++)
            {
                MainGame2.ScreenComponent.Level = level;
                // The timer is reset before each level so the assertion below sees this level's
                // clear and not a value left from the previous one.
                MainGame2.ChallengeClearTimer = 0;
                Start(StageGroup.CHALLENGE, LevelId.TITLE, null);
                MainGame2.LaserInput.Press();

                Frames(3000);

                Assert.Equal(MainGame2.ChallengeMessageFrames, MainGame2.ChallengeClearTimer);
                Assert.Equal(Math.Min(level + 1, 4), MainGame2.GameConfig.saveData.challengeUnlock);
            }
        }

        [Fact]
        public void ChallengeOneFailsWhenAnEnemyGetsAwayThoughThePlayerLives()
        {
            // Unlike the clearing test, no input is pressed here. The failure therefore comes with
            // the player's health still above 0 and no challenge unlocked.
            MainGame2.ScreenComponent.Level = 0;
            Start(StageGroup.CHALLENGE, LevelId.TITLE, null);

            Frames(3000);

            Assert.Equal(MainGame2.ChallengeMessageFrames, MainGame2.ChallengeFailTimer);
            Assert.True(MainGame2.PlayerCraft.health > 0);
            Assert.Equal(0, MainGame2.GameConfig.saveData.challengeUnlock);
        }

        [Fact]
        public void ChallengeTwoStartedFromTheTitlePlaysItsOwnPlacements()
        {
            // Here the challenge is entered through the title screen's own Update rather than
            // Start. The main menu, its root, the sparks and the arena selection are set, then one
            // update with Level 1 and OverlayTimer 2 is expected to start challenge two.
            screen.MainMenu = content.Load<Menu>(StringResolver.DecodeString(1182615233));
            screen.SetRootMenu(screen.MainMenu.UImenu[0]);
            screen.Sparks = new ScreenPoint[50];
            MainGame2.ArenaSelection = StageGroup.CHALLENGE;
            MainGame2.ChangePhase(GameScene.TITLE);
            screen.Level = 1;
            screen.OverlayTimer = 2;
            screen.Update(new GameTime());
            // Level 1 selects PlaceDataList[1], and its first placement is the one that should
            // appear first.
            Placedata first = MainGame2.PlaceDataList[1].placedata[0];

            // The test runs one frame past that placement's birth count, so its enemy has had a
            // frame in which to appear.
            Frames(first.birthcnt + 1);

            Assert.Equal(LevelId.TITLE, MainGame2.CurrentStage);
            // The first playing enemy in the array must be the placement's type, and the stage
            // must still be TITLE, which is how challenges run.
            Assert.Equal(first.enemytype, Array.Find(MainGame2.EnemyManager.Enemies, e => e.IsPlaying).AnimationIndex);
        }
    }
}
