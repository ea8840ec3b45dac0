// Stand-in for XNA 4.0's Model, ModelBone, ModelMesh, ModelMeshPart and their collections: real bone math, drawing does nothing; see README.md.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    public sealed class Model
    {
        internal Model(IList<ModelBone> bones, IList<ModelMesh> meshes)
        {
            Bones = new ModelBoneCollection(bones);
            Meshes = new ModelMeshCollection(meshes);
            Root = bones.Count > 0 ? bones[0] : null;
        }

        public ModelBoneCollection Bones { get; private set; }

        public ModelMeshCollection Meshes { get; private set; }

        public ModelBone Root { get; private set; }

        public object Tag { get; set; }

        internal static Model CreatePlaceholder()
        {
            return new Model(new[] { new ModelBone("Root", 0, null, Matrix.Identity) }, new ModelMesh[0]);
        }

        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            if (destinationBoneTransforms == null)
            {
                throw new ArgumentNullException(nameof(destinationBoneTransforms));
            }
            if (destinationBoneTransforms.Length < Bones.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(destinationBoneTransforms));
            }
            for (int i = 0; i < Bones.Count; i++)
            {
                ModelBone bone = Bones[i];
                destinationBoneTransforms[i] = bone.Parent == null ? bone.Transform : bone.Transform * destinationBoneTransforms[bone.Parent.Index];
            }
        }
    }

    public sealed class ModelBone
    {
        internal ModelBone(string name, int index, ModelBone parent, Matrix transform)
        {
            Name = name;
            Index = index;
            Parent = parent;
            Transform = transform;
        }

        public string Name { get; private set; }

        public int Index { get; private set; }

        public ModelBone Parent { get; private set; }

        public Matrix Transform { get; set; }
    }

    public sealed class ModelBoneCollection : ReadOnlyCollection<ModelBone>
    {
        internal ModelBoneCollection(IList<ModelBone> bones)
            : base(bones)
        {
        }
    }

    public sealed class ModelMesh
    {
        internal ModelMesh(string name, ModelBone parentBone, IList<ModelMeshPart> meshParts)
        {
            Name = name;
            ParentBone = parentBone;
            MeshParts = new ModelMeshPartCollection(meshParts);
            List<Effect> effects = new List<Effect>();
            foreach (ModelMeshPart part in meshParts)
            {
                part.Mesh = this;
                if (part.Effect != null && !effects.Contains(part.Effect))
                {
                    effects.Add(part.Effect);
                }
            }
            Effects = new ModelEffectCollection(effects);
        }

        public string Name { get; private set; }

        public ModelBone ParentBone { get; private set; }

        public ModelMeshPartCollection MeshParts { get; private set; }

        public ModelEffectCollection Effects { get; private set; }

        public object Tag { get; set; }

        /// <summary>
        /// Nothing is drawn here; XNA's ModelMesh.Draw draws each mesh part with its vertex and
        /// index buffers, applying that part's effect.
        /// </summary>
        public void Draw()
        {
        }
    }

    public sealed class ModelMeshPart
    {
        private Effect effect;

        internal ModelMeshPart()
        {
        }

        public Effect Effect
        {
            get { return effect; }
            set
            {
                effect = value;
                if (Mesh != null)
                {
                    Mesh.Effects.Refresh(Mesh.MeshParts);
                }
            }
        }

        public VertexBuffer VertexBuffer { get; internal set; }

        public IndexBuffer IndexBuffer { get; internal set; }

        public int VertexOffset { get; internal set; }

        public int StartIndex { get; internal set; }

        public int PrimitiveCount { get; internal set; }

        public int NumVertices { get; internal set; }

        public object Tag { get; set; }

        internal ModelMesh Mesh { get; set; }
    }

    public sealed class ModelMeshCollection : ReadOnlyCollection<ModelMesh>
    {
        internal ModelMeshCollection(IList<ModelMesh> meshes)
            : base(meshes)
        {
        }
    }

    public sealed class ModelMeshPartCollection : ReadOnlyCollection<ModelMeshPart>
    {
        internal ModelMeshPartCollection(IList<ModelMeshPart> parts)
            : base(parts)
        {
        }
    }

    public sealed class ModelEffectCollection : ReadOnlyCollection<Effect>
    {
        internal ModelEffectCollection(IList<Effect> effects)
            : base(effects)
        {
        }

        internal void Refresh(IEnumerable<ModelMeshPart> parts)
        {
            Items.Clear();
            foreach (ModelMeshPart part in parts)
            {
                if (part.Effect != null && !Items.Contains(part.Effect))
                {
                    Items.Add(part.Effect);
                }
            }
        }
    }
}
