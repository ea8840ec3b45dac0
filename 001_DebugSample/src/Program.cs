using System;

internal static class Program
{
	// "-debug" on the command line turns on the debug tools (DebugMode): the editors, the debug menu and the debug play aids.
	[STAThread]
	static void Main(string[] args)
	{
		MainGame2.DebugMode = Array.IndexOf(args, "-debug") >= 0;
		using (MainGame2 game = new MainGame2())
		{
			game.Run();
		}
	}
}
