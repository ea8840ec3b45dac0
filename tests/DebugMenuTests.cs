/*
 * Drives the debug menu and the model viewer through the statics MainGame2 uses at run time, then
 * checks the lighting, bloom, fog and sphere values they write. DebugMenuTests builds a Game with
 * its own graphics device, points MainGame2's input manager, font and pixel texture at it, loads
 * the menu data and applies it before each test. Keys are raised on the game window and then
 * pushed through the same per-frame steps the game runs. Both classes join the "DebugStatics"
 * collection, so xUnit runs their tests one at a time. Each Dispose puts back what its constructor
 * replaced.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nuclex.Input;
using Pipeline;
using Xunit;

namespace Tests
{
    // These tests set MainGame2's statics (DebugMode, the menu flag DebugMenuVisible, the pad buttons PadInput, the lighting LightSettings).
    [CollectionDefinition("DebugStatics", DisableParallelization = true)]
    public class DebugStaticsCollection
    {
    }

    // The debug menu is set up as MainGame2's constructor and LoadContent set it up; its Update and Draw read
    // the pad buttons in PadInput. The tests press keys in the game window, which the stand-in pad and the
    // per-frame input (ReadFrameInput) turn into PadInput, frame by frame.
    [Collection("DebugStatics")]
    public class DebugMenuTests : IDisposable
    {
        /// <summary>
        /// One GameTime is shared by every frame, so the tests measure time only by counting Update
        /// and Draw calls.
        /// </summary>
        private static readonly GameTime Frame = new GameTime();
        /// <summary>
        /// ReadFrameInput is private and static, so it is found by reflection and later invoked
        /// with no instance and no arguments; if the method cannot be found, this field is null and
        /// every Frames call throws.
        /// </summary>
        private static readonly MethodInfo ReadFrameInput = typeof(MainGame2).GetMethod("ReadFrameInput", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly Game game = new Game();
        private readonly DebugMenuComponent menu;
        /// <summary>
        /// Captured when the field is initialised, before the constructor replaces
        /// MainGame2.InputManager, so Dispose can restore the manager that was there before.
        /// </summary>
        private readonly InputManager previousInput = MainGame2.InputManager;
        private readonly Control window;

        /// <summary>
        /// Game.Run is never called, so the device is created by hand before anything that needs
        /// GraphicsDevice, such as the Texture2D below and the menu's Draw, is built.
        /// </summary>
        public DebugMenuTests()
        {
            ((IGraphicsDeviceManager)new GraphicsDeviceManager(game)).CreateDevice();
            // Send raises keyboard events on the WinForms control that owns the game window's
            // handle.
            window = Control.FromHandle(game.Window.Handle);
            // Built after the window exists, from the game's services; Dispose restores the
            // previous manager.
            MainGame2.InputManager = new InputManager(game.Services);
            MainGame2.GameConfig.ApplyDefaultConfig();
            game.Content.RootDirectory = StringResolver.DecodeString(1182621488);
            MainGame2.LightSettings = new MainGame2.LightingSettings();
            // Cleared so that no button held at the end of an earlier test counts as still down.
            MainGame2.PadInput = default(MainGame2.HudLayout);
            MainGame2.DebugMenuVisible = false;
            // FontSmall and WhitePixel must be set before the first Frames call, because that call
            // runs the menu's Draw every frame.
            MainGame2.FontSmall = game.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615266));
            MainGame2.WhitePixel = new Texture2D(game.GraphicsDevice, 1, 1);
            menu = new DebugMenuComponent(game);
            menu.Initialize();
            menu.InitializeCurves();
            menu.ResetAllData();
            menu.ResetClipboard();
            // Loaded only after the resets above and then applied, so LightSettings starts from
            // the loaded data rather than from the constructor's defaults.
            menu.menuData = game.Content.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
            menu.ApplyDataToEnvironment(0, 0);
        }

        public void Dispose()
        {
            // LightSettings is left as it is; the next constructor replaces it anyway.
            MainGame2.DebugMode = false;
            MainGame2.DebugMenuVisible = false;
            MainGame2.PadInput = default(MainGame2.HudLayout);
            MainGame2.InputManager = previousInput;
        }

        [Fact]
        public void BackButtonShowsAndHidesTheMenuInDebugMode()
        {
            MainGame2.DebugMode = true;
            // Back is held for two frames to open the menu and for one frame to close it; the ten
            // idle frames inside Press keep the two presses apart.
            Press(Keys.Back, 2);
            Assert.True(MainGame2.DebugMenuVisible);

            Press(Keys.Back, 1);
            Assert.False(MainGame2.DebugMenuVisible);
        }

        [Fact]
        public void BackButtonDoesNothingOutsideDebugMode()
        {
            // DebugMode is false here, as Dispose leaves it, so Back must leave the menu hidden.
            Press(Keys.Back, 1);

            Assert.False(MainGame2.DebugMenuVisible);
        }

        [Fact]
        public void HueEditOfTheSkyColourGivesTheRgbColourTheModelsAreLitWith()
        {
            MainGame2.DebugMode = true;
            Press(Keys.Back, 1);
            // Eleven Down steps reach the sky colour item, and PageUp held for 25 frames raises
            // its hue to 0.5.
            for (int i = 0; i < 11; i++)
            {
                Press(Keys.Down, 2);
            }
            Press(Keys.PageUp, 25);
            // The per-frame update rebuilds the colours while LightSettings.RebuildFrames, which the menu sets, counts down.
            Assert.True(MainGame2.LightSettings.RebuildFrames > 0);
            // Frames never runs the game's main update, so the rebuild that RebuildFrames would
            // trigger is called directly here.
            MainGame2.LightSettings.RebuildDerivedValues();

            Assert.Equal(0.5f, MainGame2.LightSettings.CharacterHemiSkyColor.hsv.X, 4);
            // At hue 0.5 (180°), HSV to RGB gives G = B = V and R = V(1−S). That is why only X
            // differs: V is 0.21 and R is 0.2.
            Assert.Equal(0.2f, MainGame2.LightSettings.CharacterHemiSkyColor.color.X, 4);
            Assert.Equal(0.21f, MainGame2.LightSettings.CharacterHemiSkyColor.color.Y, 4);
            Assert.Equal(0.21f, MainGame2.LightSettings.CharacterHemiSkyColor.color.Z, 4);
        }

        [Fact]
        public void BloomSectionRaisesTheLiveBloomThreshold()
        {
            MainGame2.DebugMode = true;
            Press(Keys.Back, 1);
            // Four Right steps select the bloom section and two Down steps select the threshold;
            // PageUp held for five frames raises it to 0.35.
            for (int i = 0; i < 4; i++)
            {
                Press(Keys.Right, 2);
            }
            Press(Keys.Down, 2);
            Press(Keys.Down, 2);
            Press(Keys.PageUp, 5);

            // The live field and the stored entry dbd[0][0] must both change, so the edit reaches
            // both the running effect and the data.
            Assert.Equal(0.35f, menu.bloomThreshold, 4);
            Assert.Equal(0.35f, menu.menuData.dbd[0][0].gBloomThreshold, 4);
        }

        [Fact]
        public void EntryCopiedWithF1IsPastedOverTheNextEntryWithF2AndApplied()
        {
            MainGame2.DebugMode = true;
            Press(Keys.Back, 1);
            // Right, Right, Down, Down select fog near, and PageUp held for four frames sets it to
            // 400 before F1 copies the entry.
            Press(Keys.Right, 2);
            Press(Keys.Right, 2);
            Press(Keys.Down, 2);
            Press(Keys.Down, 2);
            Press(Keys.PageUp, 4);
            Press(Keys.F1, 1);
            // Two Up steps return to the entry selector, and PageUp moves to entry 1. Applying
            // entry 1 sets FogNear to 200, as the asserts check before the paste.
            Press(Keys.Up, 2);
            Press(Keys.Up, 2);
            Press(Keys.PageUp, 2);
            Assert.Equal(1, menu.entryIndex);
            Assert.Equal(200f, MainGame2.LightSettings.FogNear);

            // Pasting with F2 writes 400 into entry 1, leaves entry 0 as it was, and applies the
            // result to LightSettings.
            Press(Keys.F2, 1);

            Assert.Equal(400f, menu.menuData.dbd[0][0].dfog_near);
            Assert.Equal(400f, menu.menuData.dbd[0][1].dfog_near);
            Assert.Equal(400f, MainGame2.LightSettings.FogNear);
        }

        // Holds a key in the game window for some frames, then lets it go for the ten frames the menu waits
        // between two steps.
        private void Press(Keys key, int frames)
        {
            // The release is followed by ten idle frames so the next Press is read as a new press
            // and not as part of this hold.
            Send("OnKeyDown", key);
            Frames(frames);
            Send("OnKeyUp", key);
            Frames(10);
        }

        private void Send(string handler, Keys key)
        {
            // Control.OnKeyDown and OnKeyUp are protected, so reflection calls them to raise
            // KeyDown and KeyUp on the window.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { new KeyEventArgs(key) });
        }

        private void Frames(int count)
        {
            // The order matches a game frame: input is polled, turned into PadInput, read by the
            // menu's Update, and then drawn.
            for (int i = 0; i < count; i++)
            {
                MainGame2.InputManager.Update(Frame);
                ReadFrameInput.Invoke(null, null);
                menu.Update(Frame);
                menu.Draw(Frame);
            }
        }
    }

    // The model viewer as the game holds it (MainGame2.ModelViewer), with the collision spheres LoadStageContent reads.
    [Collection("DebugStatics")]
    public class ModelViewerTests : IDisposable
    {
        /// <summary>
        /// Both statics are captured before the constructor replaces them. EditorTests also creates
        /// this class inside a using block to get the same viewer setup.
        /// </summary>
        private readonly ModelViewer previousViewer = MainGame2.ModelViewer;
        private readonly Microsoft.Xna.Framework.Content.ContentManager previousContent = MainGame2.ContentManager;

        public ModelViewerTests()
        {
            Game game = new Game();
            game.Content.RootDirectory = StringResolver.DecodeString(1182621488);
            MainGame2.ContentManager = game.Content;
            // LoadStageContent reads through MainGame2.ContentManager, so that must be assigned
            // first; it fills the per-kind sphere sets the test reads back.
            MainGame2.LoadStageContent();
            MainGame2.ModelViewer = new ModelViewer();
        }

        public void Dispose()
        {
            MainGame2.ModelViewer = previousViewer;
            MainGame2.ContentManager = previousContent;
        }

        [Fact]
        public void SphereAddedOnABoneOfTheSelectedModelIsPlacedAndKeptForItsKind()
        {
            int kind = (int)ObjectKind.ZAK2;
            ModelViewer viewer = MainGame2.ModelViewer;
            viewer.SelectModel(kind);
            // IsAnimatedModel decides which of the viewer's two meshes holds the selected kind.
            ViewerMesh mesh = MainGame2.IsAnimatedModel(kind) ? viewer.AnimatedMesh : viewer.SkinnedMesh;
            string bone = mesh.Model.Bones[0].Name;

            // The sphere is added on the model's first bone, and its offset and radius are then
            // set on the mesh.
            mesh.AddSphere(bone, 0);
            mesh.Spheres[0].Offset = new Vector3(1f, 2f, 3f);
            mesh.Spheres[0].Radius = 2.5f;
            viewer.Update();

            // After Update, the edit must show both in the rig's world spheres and in
            // MainGame2.SphereSets for the kind, the set the game itself uses.
            Assert.Equal(new Vector3(1f, 2f, 3f), mesh.Rig.WorldSpheres[0].Center);
            Assert.Equal(2.5f, mesh.Rig.WorldSpheres[0].Radius);
            Assert.Equal(bone, MainGame2.SphereSets[kind][0].BoneName);
            Assert.Equal(2.5f, MainGame2.SphereSets[kind][0].Radius);
        }
    }
}
