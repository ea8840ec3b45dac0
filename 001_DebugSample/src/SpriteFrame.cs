/*
 * Plain data for a sprite: its origin, its scale and its frame cell coordinates.
 */
using Microsoft.Xna.Framework;

public sealed class SpriteFrame
{
	public Vector2 Origin;
	public Vector2 Scale;
	public int FrameX;
	public int FrameY = 0;
}
