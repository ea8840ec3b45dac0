using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

public sealed partial class MainGame2
{
	public static ModelViewer ModelViewer = new ModelViewer();

	/// <summary>
	/// The frame the editor's play starts from (EditorStartFrame): in debug mode, play of stage EditorStage runs 60 extra
	/// update passes a frame until StageFrames reaches it.
	/// </summary>
	public static int PlayStartFrame
	{
		get
		{
			return MainGame2.EditorStartFrame;
		}
		set
		{
			MainGame2.EditorStartFrame = value;
		}
	}

	/// <summary>
	/// The model of a kind (ObjectKind): the rig's if it has one, otherwise the one loaded under the
	/// kind's name.
	/// </summary>
	public static Model KindModel(int kind)
	{
		if (MainGame2.EnemyRig.ModelFrames[kind] != null)
		{
			return MainGame2.EnemyRig.ModelFrames[kind];
		}
		return MainGame2.ContentManager.Load<Model>(StringResolver.DecodeString(1182607918) + (ObjectKind)kind);
	}

	/// <summary>
	/// Kinds whose model has a skeleton; their spheres name a skeleton bone.
	/// </summary>
	public static bool IsAnimatedModel(int kind)
	{
		return MainGame2.KindModel(kind).Tag is SkinningData;
	}
}
