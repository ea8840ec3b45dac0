using Microsoft.Xna.Framework;

public sealed class cp : DebugConsole
{
	public cp(Game game) : base(game)
	{
	}
}
