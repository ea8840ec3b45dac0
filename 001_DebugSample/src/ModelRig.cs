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

    /// <summary>
    /// Every Particles and Effects slot is filled in the constructor, so those entries are never
    /// null at start; ModelFrames slots stay null until assigned.
    /// </summary>
    public sealed class ModelRig
    {
        public int BoneIndex = 0;

        public Model PrimaryModel;

        public Model SecondaryModel;

        public CharacterState[] Particles = new CharacterState[150];

        public Model[] ModelFrames = new Model[37];

        public Matrix WorldMatrix;
        public Matrix LocalMatrix;

        public ModelBone AttachBone;
        private int[] frameCounts = new int[37];
        private int[][] frameTable = new int[37][];

        private int upperLimit = 5000;
        private int lowerLimit = 3000;

        /// <summary>
        /// Static, so these values are shared by every rig rather than held per instance.
        /// </summary>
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
                // Each of the 37 rows gets 150 entries, one per Particles slot.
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
    }
