/*
 * Holds an entity's position, velocity, offset, tweened body and transform; Reset zeroes
 * everything, and Tick advances only the tween.
 */
using Microsoft.Xna.Framework;

public struct EntityState
{
    public Vector3 Position;
    public Vector3 Velocity;
    public Vector3 Offset;
    public Vector3Tween Body;
    public Matrix Transform;

	public void Reset()
	{
        Position = Velocity = Offset = Vector3.Zero;
		Body.Reset(Vector3.Zero);
		Transform = Matrix.Identity;
	}

    public void Tick()
    {
        Body.Advance();
    }
}
