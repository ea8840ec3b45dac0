/*
 * Keeps a pool of 150 actor slots and draws the active ones, one layer at a time, grouped by model
 * kind. Each draw method first rebuilds per-kind lists through BuildDrawLists. It then walks kinds
 * 0 through 36 in order, so actors of a lower kind are handled first. An actor counts when its
 * clock phase is positive and its skeleton and asset are loaded. StageInfo.IsSpecialGroup on its
 * animation index must match the requested layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;using Microsoft.Xna.Framework.Storage;
using Nuclex.Input;
using CustomModelAnimation;
using Microsoft.Xna.Framework.Audio;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics.PackedVector;

    public sealed class ModelRig
    {
        public int BoneIndex = 0;

        public Model PrimaryModel;

        public Model SecondaryModel;

        /// <summary>
        /// Fixed pool filled in the constructor; BuildDrawLists scans all 150 slots on every call.
        /// </summary>
        public CharacterState[] Particles = new CharacterState[150];

        public Model[] ModelFrames = new Model[37];

        public Matrix WorldMatrix;
        public Matrix LocalMatrix;

        public ModelBone AttachBone;
        /// <summary>
        /// frameCounts[kind] is how many entries of frameTable[kind] are filled this pass. Each row
        /// has room for all 150 slots, so a row cannot overflow even if every actor shares one
        /// kind.
        /// </summary>
        private int[] frameCounts = new int[37];
        private int[][] frameTable = new int[37][];

        private int upperLimit = 5000;
        private int lowerLimit = 3000;

        public static int MaxSpawns = 3000;
        public static int MinSpawns = 1500;

        public Vector3 Position;

        private Quaternion rotationFrom;
        private Quaternion rotationTo;

        public int FrameIndex;

        public RenderParams[] Effects = new RenderParams[20];

        public ModelRig()
        {
            FrameIndex = 0;

            for (int i = 0; i < 37; i++)
            {
                frameTable[i] = new int[150];
            }

            for (int i = 0; i < 150; i++)
            {
                Particles[i] = new CharacterState();
            }

            for (int i = 0; i < 20; i++)
            {
                Effects[i] = new RenderParams();
            }
        }

        /// <summary>
        /// Draws the models of the active actors of one layer with the given technique, grouped by
        /// model kind. The background layer holds the large kinds (StageData.IsSpecialGroup).
        /// </summary>
        public void DrawActors(string technique, bool background)
        {
            BuildDrawLists(background);
            for (int kind = 0; kind < 37; kind++)
            {
                for (int n = 0; n < frameCounts[kind]; n++)
                {
                    CharacterState actor = Particles[frameTable[kind][n]];
                    actor.Skeleton.Draw(1f, actor.Clock.Orientation, actor.Clock.Position, technique);
                }
            }
        }

        /// <summary>
        /// Additive pass: a glow on every collision part of the layer's actors that is marked as
        /// hit. HitInfo.Point is in screen coordinates.
        /// </summary>
        public void DrawHitGlows(bool background)
        {
            BuildDrawLists(background);
            GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
            // SpriteBatch.Begin and End change the device's blend, depth and rasterizer states.
            // They are saved here and restored after End so later 3D draws see the states they had
            // before.
            BlendState blendState = device.BlendState;
            DepthStencilState depthStencilState = device.DepthStencilState;
            RasterizerState rasterizerState = device.RasterizerState;
            MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            for (int kind = 0; kind < 37; kind++)
            {
                for (int n = 0; n < frameCounts[kind]; n++)
                {
                    CharacterState actor = Particles[frameTable[kind][n]];
                    // Loops over the skeleton's sphere count but indexes actor.Particles, so that
                    // array needs at least as many entries as there are spheres.
                    for (int j = 0; j < actor.Skeleton.Spheres.Length; j++)
                    {
                        if (actor.Particles[j].IsHit)
                        {
                            // The 128x128 glow is centred on the point by the 64,64 origin, scaled
                            // to 0.3 times ScreenScale, at half opacity.
                            MainGame2.SpriteBatch.Draw(MainGame2.SoftGlowTexture, new Vector2(actor.Particles[j].Point.X, actor.Particles[j].Point.Y), new Rectangle(0, 0, 128, 128), Color.White * 0.5f, 0f, new Vector2(64f, 64f), 0.3f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
                        }
                    }
                }
            }
            MainGame2.SpriteBatch.End();
            device.BlendState = blendState;
            device.DepthStencilState = depthStencilState;
            device.RasterizerState = rasterizerState;
        }

        /// <summary>
        /// Draws the collision spheres of the layer's actors while MainGame2.ShowCollision is set.
        /// In phase 0 AnimatedModel.Draw already draws them.
        /// </summary>
        public void DrawActorSpheres(bool background)
        {
            // Returns before any list is built, so nothing is done while collision display is off.
            if (!MainGame2.ShowCollision || MainGame2.CurrentPhase == GameScene.LAUNCH)
            {
                return;
            }
            BuildDrawLists(background);
            for (int kind = 0; kind < 37; kind++)
            {
                for (int n = 0; n < frameCounts[kind]; n++)
                {
                    Particles[frameTable[kind][n]].Skeleton.DrawSpheres(MainGame2.ViewMatrix, MainGame2.FarProjection);
                }
            }
        }

        /// <summary>
        /// Lists, per model kind, the slots of the active actors with a loaded model in the chosen
        /// layer.
        /// </summary>
        private void BuildDrawLists(bool background)
        {
            // Counts are reset on each call so lists built for the other layer never carry over.
            for (int kind = 0; kind < 37; kind++)
            {
                frameCounts[kind] = 0;
            }
            for (int i = 0; i < 150; i++)
            {
                CharacterState actor = Particles[i];
                if (actor.Clock.Phase > 0 && actor.Skeleton != null && actor.Skeleton.Asset != null && MainGame2.StageInfo.IsSpecialGroup(actor.AnimationIndex) == background)
                {
                    // Appends slot i to its kind's row and bumps that kind's count, so
                    // AnimationIndex must be 0..36. Example: slots 4 and 9 of kind 2 give
                    // frameTable[2] starting {4, 9} and frameCounts[2] = 2.
                    frameTable[actor.AnimationIndex][frameCounts[actor.AnimationIndex]++] = i;
                }
            }
        }
    }
