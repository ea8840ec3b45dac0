using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Pipeline;
using Xunit;

namespace Tests
{
    // These tests set MainGame2's statics (DebugMode, the menu flag aec, the pad buttons akh, the lighting arm).
    [CollectionDefinition("DebugStatics", DisableParallelization = true)]
    public class DebugStaticsCollection
    {
    }

    // The debug menu is set up as MainGame2's constructor and LoadContent set it up; its Draw reads the pad
    // buttons in akh, which the per-frame input fills and which the tests set instead.
    [Collection("DebugStatics")]
    public class DebugMenuTests : IDisposable
    {
        private static readonly GameTime Frame = new GameTime();
        private readonly Game game = new Game();
        private readonly DebugMenuComponent menu;

        public DebugMenuTests()
        {
            ((IGraphicsDeviceManager)new GraphicsDeviceManager(game)).CreateDevice();
            game.Content.RootDirectory = StringResolver.DecodeString(1182621488);
            MainGame2.arm = new MainGame2.LightingSettings();
            MainGame2.akh = default(MainGame2.HudLayout);
            MainGame2.aec = false;
            MainGame2.FontSmall = game.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615266));
            MainGame2.agj = new Texture2D(game.GraphicsDevice, 1, 1);
            menu = new DebugMenuComponent(game);
            menu.Initialize();
            menu.InitializeCurves();
            menu.ResetAllData();
            menu.ResetClipboard();
            menu.menuData = game.Content.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
            menu.ApplyDataToEnvironment(0, 0);
        }

        public void Dispose()
        {
            MainGame2.DebugMode = false;
            MainGame2.aec = false;
            MainGame2.akh = default(MainGame2.HudLayout);
        }

        [Fact]
        public void BackButtonShowsAndHidesTheMenuInDebugMode()
        {
            MainGame2.DebugMode = true;
            MainGame2.akh.ekv = 1;
            menu.Update(Frame);
            Assert.True(MainGame2.aec);

            MainGame2.akh.ekv = 2;
            menu.Update(Frame);
            Assert.True(MainGame2.aec);

            MainGame2.akh.ekv = 1;
            menu.Update(Frame);
            Assert.False(MainGame2.aec);
        }

        [Fact]
        public void BackButtonDoesNothingOutsideDebugMode()
        {
            MainGame2.akh.ekv = 1;
            menu.Update(Frame);

            Assert.False(MainGame2.aec);
        }

        [Fact]
        public void HueEditOfTheSkyColourGivesTheRgbColourTheModelsAreLitWith()
        {
            MainGame2.aec = true;
            Press(ref MainGame2.akh.eko, 11);
            MainGame2.akh.ela = 1f;
            for (int i = 0; i < 25; i++)
            {
                menu.Draw(Frame);
            }
            MainGame2.akh.ela = 0f;
            // The per-frame update rebuilds the colours while arm.efq, which the menu sets, counts down.
            Assert.True(MainGame2.arm.efq > 0);
            MainGame2.arm.efx();

            Assert.Equal(0.5f, MainGame2.arm.edw.hsv.X, 4);
            Assert.Equal(0.2f, MainGame2.arm.edw.color.X, 4);
            Assert.Equal(0.21f, MainGame2.arm.edw.color.Y, 4);
            Assert.Equal(0.21f, MainGame2.arm.edw.color.Z, 4);
        }

        [Fact]
        public void BloomSectionRaisesTheLiveBloomThreshold()
        {
            MainGame2.aec = true;
            Press(ref MainGame2.akh.ekp, 4);
            Press(ref MainGame2.akh.eko, 2);
            MainGame2.akh.ela = 1f;
            for (int i = 0; i < 5; i++)
            {
                menu.Draw(Frame);
            }

            Assert.Equal(0.35f, menu.bloomThreshold, 4);
            Assert.Equal(0.35f, menu.menuData.dbd[0][0].gBloomThreshold, 4);
        }

        // One step of a direction: held for a frame, then released until the menu takes input again.
        private void Press(ref int button, int steps)
        {
            for (int i = 0; i < steps; i++)
            {
                button = 2;
                menu.Draw(Frame);
                button = 0;
                for (int j = 0; j < 10; j++)
                {
                    menu.Draw(Frame);
                }
            }
        }
    }

    // The model viewer as the game holds it (MainGame2.ModelViewer), with the collision spheres LoadStageContent reads.
    [Collection("DebugStatics")]
    public class ModelViewerTests : IDisposable
    {
        private readonly ModelViewer previousViewer = MainGame2.ModelViewer;
        private readonly Microsoft.Xna.Framework.Content.ContentManager previousContent = MainGame2.ContentManager;

        public ModelViewerTests()
        {
            Game game = new Game();
            game.Content.RootDirectory = StringResolver.DecodeString(1182621488);
            MainGame2.ContentManager = game.Content;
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
            ViewerMesh mesh = MainGame2.IsAnimatedModel(kind) ? viewer.AnimatedMesh : viewer.SkinnedMesh;
            string bone = mesh.Model.Bones[0].Name;

            mesh.AddSphere(bone, 0);
            mesh.Spheres[0].Offset = new Vector3(1f, 2f, 3f);
            mesh.Spheres[0].Radius = 2.5f;
            viewer.Update();

            Assert.Equal(new Vector3(1f, 2f, 3f), mesh.Rig.WorldSpheres[0].Center);
            Assert.Equal(2.5f, mesh.Rig.WorldSpheres[0].Radius);
            Assert.Equal(bone, MainGame2.SphereSets[kind][0].BoneName);
            Assert.Equal(2.5f, MainGame2.SphereSets[kind][0].Radius);
        }
    }
}
