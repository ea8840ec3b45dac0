/// <summary>
/// The editor's model viewer: one model kind (ObjectKind) at a time with its bones and collision
/// spheres. Kinds with a skeleton (MainGame2.IsAnimatedModel) are held in AnimatedMesh, the others
/// in SkinnedMesh. The game updates it every frame and draws it in phase 0 and in state aqc 11.
/// </summary>
public sealed class ModelViewer
{
	public ViewerMesh AnimatedMesh = new ViewerMesh();

	public ViewerMesh SkinnedMesh = new ViewerMesh();

	/// <summary>
	/// The kind shown; -1 until a model is selected.
	/// </summary>
	public int ModelKind = -1;

	/// <summary>
	/// Frames shown since the model was selected or the editor started play.
	/// </summary>
	public int AnimationFrame;

	/// <summary>
	/// Set by the editor while it changes a sphere array; the spheres are not moved meanwhile.
	/// </summary>
	public bool IsUpdatingSpheres;

	private ViewerMesh shown;

	/// <summary>
	/// The bone picked in the editor: the mesh of that name pulses while ScreenComponent.HighlightMesh is set.
	/// </summary>
	public string SelectedBoneName
	{
		get
		{
			return MainGame2.ScreenComponent.HighlightMeshName;
		}
		set
		{
			MainGame2.ScreenComponent.HighlightMeshName = value;
		}
	}

	public void SelectModel(int kind)
	{
		this.ModelKind = kind;
		this.AnimationFrame = 0;
		this.shown = MainGame2.IsAnimatedModel(kind) ? this.AnimatedMesh : this.SkinnedMesh;
		this.shown.Load(MainGame2.KindModel(kind), kind);
	}

	public void Update()
	{
		if (this.shown == null)
		{
			return;
		}
		this.AnimationFrame++;
		if (!this.IsUpdatingSpheres)
		{
			this.shown.Update();
		}
	}

	public void Draw(string technique)
	{
		if (this.shown != null)
		{
			this.shown.Draw(technique);
		}
	}
}
