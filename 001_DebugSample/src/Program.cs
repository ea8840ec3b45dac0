using System;

internal static class Program
{
	[STAThread]
	static void Main()
	{
		using (MainGame2 game = new MainGame2())
		{
			game.Run();
		}
	}
}
