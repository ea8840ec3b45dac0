/*
 * A sealed DebugConsole whose constructor only hands the game to its base.
 */
using Microsoft.Xna.Framework;

public sealed class GameConsole : DebugConsole
{
	public GameConsole(Game game) : base(game)
	{
	}
}
