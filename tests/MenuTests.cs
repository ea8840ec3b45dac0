/*
 * Drives the title screens one GameScreenComponent.Update at a time, pressing MainGame2's button
 * states the way its input code does. It then checks MenuMode, the screen's indices, and the
 * config and save files written to disk. Each test runs in its own temporary working directory,
 * which the constructor creates and Dispose deletes. Values are read back through a new MainGame
 * or by resetting GameConfig and loading it again, so they must come from disk. The
 * "WorkingDirectory" collection keeps these tests from running alongside others in that
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Pipeline;
using Xunit;

namespace Tests
{
    // The title screens are driven through GameScreenComponent.Update, one frame per call, with the
    // game buttons pressed as MainGame2's input read presses them.
    [Collection("WorkingDirectory")]
    public class MenuTests : IDisposable
    {
        /// <summary>
        /// The number of Down presses from the top of the title menu that Open needs to reach each
        /// item.
        /// </summary>
        private const int Challenge = 1, HowToPlay = 2, Ranking = 3, Extra = 4, Option = 5, ScreenAdjust = 6;

        private readonly string previousDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// A fresh GUID name gives each test an empty directory of its own.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly GameScreenComponent previousScreen = MainGame2.ScreenComponent;
        private readonly GameScreenComponent screen = new GameScreenComponent(new Game());
        private readonly GameTime time = new GameTime();

        public MenuTests()
        {
            Directory.CreateDirectory(directory);
            Environment.CurrentDirectory = directory;
            MainGame2.GameConfig.ApplyDefaultConfig();
            MainGame2.GameConfig.ResetSaveData();
            // Audio is loaded only once per process; later tests reuse it.
            if (!MainGame2.Audio.IsInitialized)
            {
                MainGame2.Audio.LoadAudio(null);
            }
            MainGame2.ScreenComponent = screen;
            // Built on a bare service container, since only the menu asset is loaded through it.
            ContentManager content = new ContentManager(new GameServiceContainer(), StringResolver.DecodeString(1182621488));
            screen.MainMenu = content.Load<Menu>(StringResolver.DecodeString(1182615233));
            screen.SetRootMenu(screen.MainMenu.UImenu[0]);
            screen.RefreshMenu();
            screen.LogoActive = true;
            MainGame2.IsReplay = false;
            MainGame2.ChangePhase(GameScene.TITLE);
            // Starts with no menu open, and the idle frames let the title settle before the first
            // press.
            MainGame2.OpenMenu(-1);
            Idle(20);
        }

        public void Dispose()
        {
            // Restores the working directory before deleting the temporary one, since Windows will
            // not delete the current directory.
            MainGame2.OpenMenu(-1);
            MainGame2.ChangePhase(GameScene.LAUNCH);
            MainGame2.ScreenComponent = previousScreen;
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(directory, true);
        }

        [Fact]
        public void OptionsChangeVolumeAndCameraEffectAndCancelSavesThemForTheNextStart()
        {
            Open(Option);
            // Options is mode 7; BGM at 0.7 is shown as 7 on a scale of 10.
            Assert.Equal(7, MainGame2.MenuMode);
            Assert.Equal(7, OptionNode(0).value);

            Press(ref MainGame2.LeftInput);
            Press(ref MainGame2.LeftInput);
            // Two Left steps move BGM from 0.7 to 0.5, and the music category plays at 0.5 × 0.7
            // while SE stays at 0.7 × 0.7.
            Assert.Equal(0.5f, MainGame2.GameConfig.config.VOLUME_BGM);
            Assert.Equal(0.5f * 0.7f, Volume(MainGame2.Audio.MusicCategory), 5);
            Assert.Equal(0.7f * 0.7f, Volume(MainGame2.Audio.SeCategory), 5);
            // Three Down steps and one Left step lower the camera effect from 1.0 to 0.9.
            Down(3);
            Press(ref MainGame2.LeftInput);
            Press(ref MainGame2.CancelInput);

            Assert.Equal(-1, MainGame2.MenuMode);
            MainGame next = new MainGame();
            // Defaults are applied before loading, so any value missing from the file does not
            // decide the asserts.
            next.ApplyDefaultConfig();
            next.LoadConfig();
            Assert.Equal(0.5f, next.config.VOLUME_BGM);
            next.ResetSaveData();
            next.LoadSaveFile();
            Assert.Equal(0.9f, next.saveData.camerafx, 5);
        }

        [Fact]
        public void OptionValuesShowTheConfigRelativeToTheirMaximum()
        {
            MainGame2.GameConfig.config.VOLUME_SE = 0.3f;

            Open(Option);

            // SE at 0.3 shows as 3, and the camera effect entry, which one Left lowers to 0.9,
            // shows as 10.
            Assert.Equal(3, OptionNode(1).value);
            Assert.Equal(10, OptionNode(3).value);
        }

        [Fact]
        public void KeyConfigStepsButtonNumbersAroundTwelveAndSavesThem()
        {
            Open(Option);
            // Item 4 under Options opens key config, mode 15.
            Down(4);
            Press(ref MainGame2.OkInput);
            Assert.Equal(15, MainGame2.MenuMode);

            Down(3);
            Press(ref MainGame2.RightInput);
            Press(ref MainGame2.RightInput);
            Down(2);
            Press(ref MainGame2.LeftInput);
            Press(ref MainGame2.CancelInput);

            Assert.Equal(-1, MainGame2.MenuMode);
            MainGame next = new MainGame();
            next.LoadConfig();
            // Two Right steps on one entry give 5, and one Left step on the entry two rows lower
            // gives 11; OK is the third value checked.
            Assert.Equal(5, next.config.SHOTBUTTON);
            Assert.Equal(11, next.config.OVERDRIVEBUTTON);
            Assert.Equal(2, next.config.OKBUTTON);
        }

        [Fact]
        public void ScreenAdjustMovesAndSizesTheWindowInTheSaveData()
        {
            Open(ScreenAdjust);
            Assert.Equal(13, MainGame2.MenuMode);

            // Right moves window X from 0 to 1, and Left on the entry two rows down shrinks width
            // from 100 to 99; OK saves and closes.
            Press(ref MainGame2.RightInput);
            Down(2);
            Press(ref MainGame2.LeftInput);
            Press(ref MainGame2.OkInput);

            Assert.Equal(-1, MainGame2.MenuMode);
            MainGame2.GameConfig.ResetSaveData();
            MainGame2.GameConfig.LoadSaveFile();
            Assert.Equal(1f, MainGame2.GameConfig.saveData.windowposx);
            Assert.Equal(99f, MainGame2.GameConfig.saveData.windowsizex);
            Assert.Equal(100f, MainGame2.GameConfig.saveData.windowsizey);
        }

        [Fact]
        public void RankingShowsTheBestTenLocalScoresOfEachGroupInOrder()
        {
            MainGame2.ArenaSelection = StageGroup.REACTOR;
            MainGame2.GameConfig.saveData.name = "ACE";
            for (ulong i = 1; i <= 12; i++)
            {
                // For i from 1 to 12, (i × 5) mod 13 gives each of 1 to 12 once, such as 5, 10, 2,
                // 7 and 12, so the scores are 100 to 1200 in a mixed order. The top ten kept are
                // 1200 down to 300, and 100 and 200 are dropped.
                MainGame2.Session.TotalScore = (i * 5) % 13 * 100;
                MainGame2.FinishGame();
            }

            Open(Ranking);

            Assert.Equal(10, MainGame2.MenuMode);
            Assert.Equal((int)StageGroup.REACTOR, screen.ColumnIndex);
            ulong[] shown = MainGame2.GameConfig.saveData.scorelist_local[screen.ColumnIndex].score.Select(s => s.score).ToArray();
            Assert.Equal(new ulong[] { 1200, 1100, 1000, 900, 800, 700, 600, 500, 400, 300 }, shown);
            // Left moves from the REACTOR column to ENDLESS.
            Press(ref MainGame2.LeftInput);
            Assert.Equal((int)StageGroup.ENDLESS, screen.ColumnIndex);
            Press(ref MainGame2.CancelInput);
            Assert.Equal(-1, MainGame2.MenuMode);
        }

        [Fact]
        public void CreditsReturnOnConfirm()
        {
            Open(Extra);
            Down(3);
            Press(ref MainGame2.OkInput);
            // Item 3 under Extra opens the credits, mode 11, and OK closes them.
            Assert.Equal(11, MainGame2.MenuMode);

            Press(ref MainGame2.OkInput);

            Assert.Equal(-1, MainGame2.MenuMode);
        }

        [Fact]
        public void GalleryStepsThroughFourteenImagesAndCancelReturns()
        {
            Open(Extra);
            Down(2);
            Press(ref MainGame2.OkInput);
            Assert.Equal(12, MainGame2.MenuMode);

            // Left from image 0 goes to 13, the last of fourteen; two Right steps pass 0 and stop
            // on 1.
            Press(ref MainGame2.LeftInput);
            Assert.Equal(13, screen.LogoFrame);
            Press(ref MainGame2.RightInput);
            Press(ref MainGame2.RightInput);
            Assert.Equal(1, screen.LogoFrame);
            Press(ref MainGame2.CancelInput);

            Assert.Equal(-1, MainGame2.MenuMode);
        }

        [Fact]
        public void HowToPlayIsItsOwnPhaseAndCancelReturnsToTheTitleMenu()
        {
            Open(HowToPlay);
            Assert.Equal(GameScene.HOWTOPLAY, MainGame2.CurrentPhase);

            Press(ref MainGame2.CancelInput);

            Assert.Equal(GameScene.TITLE, MainGame2.CurrentPhase);
            Assert.Equal(-1, MainGame2.MenuMode);
            // After Cancel, the cursor stays on the How to Play item.
            Assert.Equal(HowToPlay, screen.MenuIndex);
        }

        [Fact]
        public void ChallengeSelectOffersOnlyUnlockedChallenges()
        {
            MainGame2.GameConfig.saveData.challengeUnlock = 1;

            Open(Challenge);
            Assert.Equal(14, MainGame2.MenuMode);
            Assert.Equal(StageGroup.CHALLENGE, MainGame2.ArenaSelection);
            // With challengeUnlock at 1, two Right steps still stop at level 1.
            Press(ref MainGame2.RightInput);
            Press(ref MainGame2.RightInput);
            Assert.Equal(1, screen.Level);
            Press(ref MainGame2.CancelInput);

            Assert.Equal(-1, MainGame2.MenuMode);
        }

        [Fact]
        public void NameRegistrationStoresTheEnteredNameInTheSave()
        {
            MainGame2.GameConfig.saveData.name = "b";
            OpenNameRegistration();

            Press(ref MainGame2.UpInput);
            Press(ref MainGame2.RightInput);
            Press(ref MainGame2.DownInput);
            Press(ref MainGame2.OkInput);

            Assert.Equal(-1, MainGame2.MenuMode);
            // Resetting before loading shows that the name came from the file, not from memory.
            MainGame2.GameConfig.ResetSaveData();
            MainGame2.GameConfig.LoadSaveFile();
            Assert.Equal("C9", MainGame2.GameConfig.saveData.name);
        }

        [Fact]
        public void NameRegistrationCancelKeepsTheName()
        {
            MainGame2.GameConfig.saveData.name = "ACE";
            OpenNameRegistration();

            Press(ref MainGame2.UpInput);
            Press(ref MainGame2.CancelInput);

            Assert.Equal(-1, MainGame2.MenuMode);
            Assert.Equal("ACE", MainGame2.GameConfig.saveData.name);
        }

        private void OpenNameRegistration()
        {
            Open(Option);
            Down(5);
            Press(ref MainGame2.OkInput);
            // Item 5 under Options opens name registration, mode 16.
            Assert.Equal(16, MainGame2.MenuMode);
        }

        private void Open(int item)
        {
            Down(item);
            Press(ref MainGame2.OkInput);
        }

        private void Down(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Press(ref MainGame2.DownInput);
            }
        }

        private MenuNode OptionNode(int index)
        {
            // Reads the child entries of the Options item in the root menu loaded by the
            // constructor.
            return screen.MainMenu.UImenu[0].menunode[Option].menunode[index];
        }

        // One frame with the button down, then enough frames for the screen's input cooldown.
        private void Press(ref MainGame2.ButtonHoldState button)
        {
            button.Press();
            screen.Update(time);
            button.Release();
            // Twelve idle frames follow the release so the next press is not swallowed by the
            // cooldown.
            Idle(12);
        }

        private void Idle(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                screen.Update(time);
            }
        }

        private static float Volume(AudioCategory category)
        {
            // The Volume property is looked up as a non-public instance member through reflection.
            return (float)typeof(AudioCategory).GetProperty("Volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(category);
        }
    }
}
