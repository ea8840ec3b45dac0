using CustomModelAnimation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

/// <summary>
/// A model of the model viewer. Rig draws it and carries its collision spheres, whose array is the
/// kind's own set in MainGame2.SphereSets, so what the editor changes is what every model of the
/// kind loads afterwards. Data is the skeleton of a skinned model (null for the others): its
/// spheres sit on skeleton bones, the others' on the mesh named like their bone.
/// </summary>
public sealed class ViewerMesh
{
	public AnimatedModel Rig = new AnimatedModel();

	public SkinningData Data;

	public Model Model
	{
		get
		{
			return this.Rig.Asset;
		}
	}

	public SkinnedSphere[] Spheres
	{
		get
		{
			return this.Rig.Spheres;
		}
	}

	/// <summary>
	/// A model with clips (ModelData) plays its own clip, as in the game.
	/// </summary>
	public void Load(Model model, int kind)
	{
		this.Rig = new AnimatedModel();
		this.Rig.Asset = model;
		this.Rig.ModelKind = kind;
		if (model.Tag is ModelData)
		{
			this.Rig.LoadModel(kind);
		}
		this.Rig.Spheres = MainGame2.SphereSets[kind];
		this.Rig.WorldSpheres = new BoundingSphere[this.Rig.Spheres.Length];
		this.Data = model.Tag as SkinningData;
	}

	/// <summary>
	/// A sphere on the skeleton bone of that name.
	/// </summary>
	public void AddSphere(string boneName)
	{
		this.AddSphere(boneName, this.Data.BoneIndices[boneName]);
		this.Rig.Spheres[this.Rig.Spheres.Length - 1].BoneNumber = this.Data.BoneIndices[boneName];
	}

	public void AddSphere(string boneName, int bone)
	{
		this.Rig.AddSphere(boneName, bone);
		MainGame2.SphereSets[this.Rig.ModelKind] = this.Rig.Spheres;
	}

	public void RemoveSphere(int index)
	{
		this.Rig.RemoveSphere(index);
		MainGame2.SphereSets[this.Rig.ModelKind] = this.Rig.Spheres;
	}

	/// <summary>
	/// A skinned model's bones stand in their bind pose; the others' clip steps on and their meshes
	/// are where the last Draw put them. The spheres follow.
	/// </summary>
	public void Update()
	{
		if (this.Data != null)
		{
			for (int i = 0; i < this.Data.BindPose.Count; i++)
			{
				int parent = this.Data.SkeletonHierarchy[i];
				this.Rig.BoneWorld[i] = (parent < 0) ? this.Data.BindPose[i] : (this.Data.BindPose[i] * this.Rig.BoneWorld[parent]);
			}
		}
		this.Rig.Advance();
	}

	public void Draw(string technique)
	{
		this.Rig.Draw(1f, Matrix.Identity, Vector3.Zero, technique);
		this.Rig.DrawSpheres(MainGame2.ViewMatrix, MainGame2.FarProjection);
	}
}
