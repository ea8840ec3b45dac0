public sealed partial class MainGame2
{
	/// <summary>
	/// Opens the UI layout editor on the loaded title menu, in debug mode only.
	/// </summary>
	public static void OpenUiEditor()
	{
		if (MainGame2.DebugMode)
		{
			new UiEditorForm().Show();
		}
	}
}
