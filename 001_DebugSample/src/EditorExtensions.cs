/// <summary>
/// What the stage editor calls on the game's managers.
/// </summary>
public static class EditorExtensions
{
	/// <summary>
	/// Every actor goes. The editor calls it before it inserts or removes a move script, since a
	/// running script is held by its index in MoveDataList.
	/// </summary>
	public static void ClearActors(this ModelRig rig)
	{
		MainGame2.EnemyManager.ClearAll();
	}

	/// <summary>
	/// The enemies and their shots start over, so what is placed next runs the edited data.
	/// </summary>
	public static void Reload(this EnemyManager manager)
	{
		manager.ClearAll();
	}

	public static void Reload(this BulletManager manager)
	{
		manager.ResetAll();
	}
}
