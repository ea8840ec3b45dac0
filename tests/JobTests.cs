/*
 * Runs the whole game inside xUnit tests and drives it with scripted key presses, then checks the
 * phase, stage, saves and files it produces. Each test builds iterator steps, and Play flattens
 * them into one sequence for a Driver component. On each update the Driver calls the current step
 * until it returns true, then moves on. Assertions written between yield statements therefore run
 * on the game thread, in the update where the step before them succeeded. The constructor and
 * Dispose give each test its own empty working directory and reset the game's static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

// WinForms and the game's static state are not made for several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The game reads and writes GCconfig.xml and profile.bin in the working directory.
    [CollectionDefinition("WorkingDirectory", DisableParallelization = true)]
    public class WorkingDirectoryCollection
    {
    }

    // Each job runs the game as Program.Main does (no arguments) until its script ends. Keys are
    // posted to the game window as key messages, as a key press reaches it. Each step of a script
    // is a condition waited for, one frame at a time; the frames run back to back instead of on
    // the clock.
    [Collection("WorkingDirectory")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Counted over the whole script, not per step: the Driver's counter never resets, so a
        /// long test uses up frames just as a stuck step does.
        /// </summary>
        private const int FrameLimit = 30000;
        /// <summary>
        /// Static so the static Key helper can post to the window of the game Play is running; each
        /// Play sets it anew.
        /// </summary>
        private static IntPtr window;
        // The updates run so far in the frame (one a frame, unless the game runs extra passes).
        private static int updates;
        private readonly string previousDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// A uniquely named folder per test, so files one test writes are never seen by another.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public JobTests()
        {
            Directory.CreateDirectory(directory);
            // Made current before any game is built, since the game opens its files by relative
            // name.
            Environment.CurrentDirectory = directory;
            // As a fresh process has it.
            MainGame2.ChangePhase(GameScene.LAUNCH);
            // These are static and keep whatever the previous test left, so each test resets them.
            MainGame2.IsReplay = false;
            MainGame2.DebugMode = false;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            // Recursive, so the saves, screenshots and folders the game wrote go too; the
            // directory is no longer current by now.
            Directory.Delete(directory, true);
            MainGame2.DebugMode = false;
            // Debug mode opened the editors beside the game; they go with the game, as with the process.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // The forms were copied with ToArray first because each Close takes its form out
                // of Application.OpenForms.
                form.Close();
            }
            // Clears the game's private static editor field, so the next debug test reads the
            // editor its own game opens.
            Editor.SetValue(null, null);
        }

        [Fact]
        public void StartWritesTheConfigReadsTheSaveAndReachesTheTitle()
        {
            // A separate MainGame writes the save before the game under test starts, so the start
            // has a profile to read.
            MainGame saved = new MainGame();
            saved.ResetSaveData();
            saved.saveData.name = "ACE";
            saved.saveData.playcount_reactor = 3;
            saved.saveData.jisseki[13] = 42;
            saved.saveData.jissekiFlag[5] = true;
            saved.SaveIfEnabled();

            // AtTitle's checks run in the update where ToTitle's last step succeeds; its yield
            // break then ends the script and the game exits.
            Play(ToTitle(), AtTitle());

            IEnumerable<Func<bool>> AtTitle()
            {
                Assert.True(File.Exists("GCconfig.xml"));
                MainGame config = new MainGame();
                config.LoadConfig();
                Assert.Equal(4, config.config.RESOLUTION);
                Assert.Equal(9, config.config.PAUSEBUTTON);
                Assert.Equal("ACE", MainGame2.GameConfig.saveData.name);
                Assert.Equal(3, MainGame2.GameConfig.saveData.playcount_reactor);
                Assert.Equal(42ul, MainGame2.GameConfig.saveData.jisseki[13]);
                Assert.True(MainGame2.GameConfig.saveData.jissekiFlag[5]);
                Assert.False(File.Exists("profile.bindef"));
                yield break;
            }
        }

        [Fact]
        public void ZOnTheTitleStartsTheFirstStage()
        {
            Play(ToTitle(), Start());

            IEnumerable<Func<bool>> Start()
            {
                yield return Tap(Keys.Z);
                yield return () => MainGame2.CurrentPhase == GameScene.INGAME;
                // Frames(10) returns true on its eleventh call, so the stage gets ten updates to
                // advance StageTicks.
                yield return Frames(10);
                Assert.Equal(StageGroup.REACTOR, MainGame2.ArenaSelection);
                Assert.Equal(LevelId.SECTOR2_1, MainGame2.CurrentStage);
                Assert.True(MainGame2.StageTicks > 0);
            }
        }

        [Fact]
        public void EscPausesAndThePauseMenuResumesOrGoesBackToTheTitle()
        {
            Play(ToPlay(), Pause());

            IEnumerable<Func<bool>> Pause()
            {
                yield return Tap(Keys.Escape);
                Assert.True(MainGame2.IsPaused);
                int ticks = MainGame2.StageTicks;
                yield return () => MainGame2.PhaseTicks > 10;
                // The stage counter holds still while the phase counter passes 10, which shows
                // stage time stops during the pause.
                Assert.Equal(ticks, MainGame2.StageTicks);
                // Z on the menu as opened picks its first item, which resumes play; StageTicks
                // then advances in the frames left in the tap.
                yield return Tap(Keys.Z);
                Assert.False(MainGame2.IsPaused);
                Assert.True(MainGame2.StageTicks > ticks);

                yield return Tap(Keys.Escape);
                yield return () => MainGame2.PhaseTicks > 10;
                // One step down selects the second item, which the checks below show leads back to
                // the title.
                yield return Tap(Keys.Down);
                yield return Tap(Keys.Z);
                Assert.Equal(GameScene.TITLE, MainGame2.CurrentPhase);
                Assert.Equal(LevelId.TITLE, MainGame2.CurrentStage);
                Assert.False(MainGame2.IsPaused);
            }
        }

        [Fact]
        public void RunEndingOnItsOwnGoesToTheGameOverAndTheReplayMenuAndIsSaved()
        {
            Play(ToPlay(), ToReplayMenu(), Saved());

            IEnumerable<Func<bool>> Saved()
            {
                MainGame saved = new MainGame();
                saved.LoadSaveFile();
                Assert.Equal(1, saved.saveData.playcount_reactor);
                Assert.Equal(MainGame2.InGameFrames, saved.saveData.playtime_reactor);
                Assert.True(File.Exists(Path.Combine("CategoryREACTOR", ".txt")));
                Assert.False(File.Exists("profile"));
                yield break;
            }
        }

        [Fact]
        public void ReplayPickedInTheReplayMenuPlaysTheRunBack()
        {
            ulong score = 0;
            int frames = 0;
            Play(ToPlay(), Shoot(), ToReplayMenu(), Replay(), ToReplayMenu());

            IEnumerable<Func<bool>> Shoot()
            {
                Key(Keys.V, true);
                yield return () => MainGame2.CurrentPhase != GameScene.INGAME;
                Key(Keys.V, false);
                // Taken from the live run in the update it ends; the replay below must reach
                // exactly these values.
                score = MainGame2.Session.TotalScore;
                frames = MainGame2.InGameFrames;
                Assert.True(score > 0UL);
            }

            IEnumerable<Func<bool>> Replay()
            {
                yield return () => MainGame2.PhaseTicks > 10;
                yield return Tap(Keys.Z);
                yield return () => MainGame2.CurrentPhase == GameScene.INGAME;
                Assert.True(MainGame2.IsReplay);
                Assert.Equal(LevelId.SECTOR2_1, MainGame2.CurrentStage);
                yield return () => MainGame2.CurrentPhase != GameScene.INGAME;
                // The same score and frame count show that the recorded input reproduced the run.
                Assert.Equal(score, MainGame2.Session.TotalScore);
                Assert.Equal(frames, MainGame2.InGameFrames);
                Assert.True(MainGame2.Recorder.IsFinished);
            }
        }

        [Fact]
        public void F12WritesTheNextFreeScreenshot()
        {
            // An existing first file, even an empty one, makes the game take the next number.
            File.WriteAllBytes("screenshot001.png", new byte[0]);

            Play(Screenshot());

            IEnumerable<Func<bool>> Screenshot()
            {
                yield return Tap(Keys.F12);
                yield return () => File.Exists("screenshot002.png");
            }
            // Read after Play returns, when the game has exited.
            byte[] png = File.ReadAllBytes("screenshot002.png");
            // The first four bytes of the PNG signature.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4));
        }

        // Started with -debug: F5 shows and hides the collision spheres, F4 draws the cull-cell boxes
        // (F6 and F7 their own aids), and J held runs 21 updates a frame instead of one.
        [Fact]
        public void DebugKeysShowTheCollisionSpheresAndCullCellsAndJRunsExtraUpdates()
        {
            MainGame2.DebugMode = true;
            Play(ToPlay(), Debug());

            IEnumerable<Func<bool>> Debug()
            {
                yield return Tap(Keys.F5);
                Assert.True(MainGame2.ShowCollision);
                yield return Tap(Keys.F5);
                Assert.False(MainGame2.ShowCollision);
                yield return Tap(Keys.F4);
                yield return Tap(Keys.F6);
                yield return Tap(Keys.F7);
                Assert.True(MainGame2.DebugMenu.hideOverlay && MainGame2.ScreenComponent.HighlightMesh && MainGame2.DebugMenu.showBackdrop);
                // Without J held, only one update has run in this frame.
                Assert.Equal(1, updates);
                Key(Keys.J, true);
                yield return () => updates == 21;
                Key(Keys.J, false);
            }
        }

        // Started with -debug: a picture index past the five title pictures and a footer label past
        // the two, set on the focused item in the UI layout editor, are left undrawn.
        [Fact]
        public void TitleDrawsOnPastAPictureAndFooterLabelThatDoNotExist()
        {
            MainGame2.DebugMode = true;
            // The extra Frames(30) script keeps the title drawing for 30 frames after the edit;
            // the test only needs to get through them.
            Play(ToTitle(), Edit(), new[] { Frames(30) });

            IEnumerable<Func<bool>> Edit()
            {
                // Single fails unless debug mode opened exactly one UI editor form.
                UiEditorForm form = Application.OpenForms.OfType<UiEditorForm>().Single();
                ((ListBox)Control(form, "listBox2")).SelectedIndex = 1;
                Control(form, "textBox13").Text = "6";
                Control(form, "textBox15").Text = "2";
                ((Button)Control(form, "button22")).PerformClick();
                Assert.Equal(6, MainGame2.ScreenComponent.MainMenu.UImenu[0].menunode[0].pic);
                yield break;
            }
        }

        // Started with -debug: the stage editor's display check box turns the debug text off for
        // good, and on again.
        [Fact]
        public void EditorDisplayCheckBoxTurnsTheDebugTextOffAndOn()
        {
            MainGame2.DebugMode = true;
            Play(ToTitle(), Toggle());

            IEnumerable<Func<bool>> Toggle()
            {
                // The stage editor is reached through the game's private static field, and its
                // check box through the form's private field.
                CheckBox box = (CheckBox)Control((Form)Editor.GetValue(null), "checkBox5");
                Assert.True(MainGame2.ShowDebugInfo);
                box.Checked = !box.Checked;
                yield return Frames(10);
                Assert.False(MainGame2.ShowDebugInfo);
                box.Checked = !box.Checked;
                yield return Frames(1);
                Assert.True(MainGame2.ShowDebugInfo);
            }
        }

        /// <summary>
        /// Null if MainGame2 has no such field, in which case the GetValue and SetValue calls on it
        /// throw.
        /// </summary>
        private static readonly FieldInfo Editor = typeof(MainGame2).GetField("editor", BindingFlags.NonPublic | BindingFlags.Static);

        private static Control Control(Form form, string name)
        {
            // Reads a private field of the form's runtime type; a wrong name gives a null
            // FieldInfo and a NullReferenceException here.
            return (Control)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static IEnumerable<Func<bool>> ToTitle()
        {
            yield return () => MainGame2.CurrentPhase == GameScene.PRETITLE && MainGame2.PhaseTicks > 30;
            yield return Tap(Keys.Z);
            yield return () => MainGame2.CurrentPhase == GameScene.TITLE && MainGame2.PhaseTicks > 10;
        }

        private static IEnumerable<Func<bool>> ToPlay()
        {
            return ToTitle().Concat(new[] { Tap(Keys.Z), () => MainGame2.CurrentPhase == GameScene.INGAME });
        }

        private static IEnumerable<Func<bool>> ToReplayMenu()
        {
            yield return () => MainGame2.CurrentPhase == GameScene.GAMEOVER;
            yield return () => MainGame2.CurrentPhase == GameScene.TITLE;
            // Runs in the update where the title phase is first seen.
            Assert.Equal(6, MainGame2.MenuMode);
        }

        private static void Play(params IEnumerable<Func<bool>>[] script)
        {
            // The using disposes the game once Run returns, whether the script ended or an
            // assertion threw out of Run.
            using (MainGame2 game = new MainGame2())
            {
                window = game.Window.Handle;
                game.IsFixedTimeStep = false;
                // All scripts are joined into one step sequence, in the order given.
                game.Components.Add(new Driver(game, script.SelectMany(steps => steps)));
                game.Run();
            }
        }

        // A key press: down for three frames, then up, then two frames for the game to see it.
        private static Func<bool> Tap(Keys key)
        {
            int frame = 0;
            return () =>
            {
                frame++;
                // Down on call 1 and up on call 4, so the key is held across three frames; true on
                // call 6.
                if (frame == 1 || frame == 4)
                {
                    Key(key, frame == 1);
                }
                return frame == 6;
            };
        }

        private static Func<bool> Frames(int count)
        {
            int frame = 0;
            // True on call count+1, so Frames(0) passes at once and Frames(10) waits ten frames.
            return () => ++frame > count;
        }

        // WM_KEYDOWN or WM_KEYUP posted to the window through Mono's message layer (XplatUI), where
        // the X server's key events arrive too; the game loop pumps it between frames.
        private static void Key(Keys key, bool down)
        {
            Type platform = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type message = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = platform.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr), message, typeof(IntPtr), typeof(IntPtr) }, null);
            // 0x100 is WM_KEYDOWN and 0x101 WM_KEYUP; the Keys value goes in wParam as the virtual
            // key code.
            post.Invoke(null, new object[] { window, Enum.ToObject(message, down ? 0x100 : 0x101), (IntPtr)(int)key, IntPtr.Zero });
        }

        private sealed class Driver : GameComponent
        {
            private readonly IEnumerator<Func<bool>> steps;
            private int frames;
            /// <summary>
            /// The GameTime passed to the previous update, kept to tell an extra pass in the same
            /// frame from a new frame.
            /// </summary>
            private GameTime frame;

            public Driver(Game game, IEnumerable<Func<bool>> steps)
                : base(game)
            {
                this.steps = steps.GetEnumerator();
            }

            public override void Update(GameTime gameTime)
            {
                Assert.True(++frames < FrameLimit, "a step was not reached in " + FrameLimit + " frames");
                // A repeated GameTime counts as one more pass in this frame; a new one starts the
                // count again at 1.
                updates = gameTime == frame ? updates + 1 : 1;
                frame = gameTime;
                // Current is null before the first MoveNext, which starts the sequence. The loop
                // advances while steps return true, so several steps can finish in one update, and
                // a false waits for the next update. Each MoveNext also runs the iterator code
                // before the next step, so assertions fire inside this loop.
                while (steps.Current == null || steps.Current())
                {
                    if (!steps.MoveNext())
                    {
                        // Exit ends Run after this frame, and control goes back to Play.
                        Game.Exit();
                        return;
                    }
                }
            }
        }
    }
}
