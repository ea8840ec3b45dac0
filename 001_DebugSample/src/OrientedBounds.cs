/*
 * Describes a box by its center and half-extents, plus an orientation kept as three unit axis
 * vectors. GetMin and GetMax ignore rotation; for example, Position zero and Size (1,2,3) give
 * (-1,-2,-3) and (1,2,3).
 */
using Microsoft.Xna.Framework;

public struct OrientedBounds
{
	public Vector3 Position;
	public Vector3 Size;
	public Vector3 Rotation;
	public Vector3 AxisX;
	public Vector3 AxisY;
	public Vector3 AxisZ;
	public Quaternion OrientationQuat;
	public Vector3 GetMin() => new Vector3(Position.X - Size.X, Position.Y - Size.Y, Position.Z - Size.Z);

	public Vector3 GetMax() => new Vector3(Position.X + Size.X, Position.Y + Size.Y, Position.Z + Size.Z);

	public void UpdateAxesFromAngles()
	{
		// Angles are in degrees: Y is used as yaw, X as pitch and Z as roll.
		Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(Rotation.Y), MathHelper.ToRadians(Rotation.X), MathHelper.ToRadians(Rotation.Z));
		AxisX = Vector3.Transform(Vector3.UnitX, rotationMatrix);
		AxisY = Vector3.Transform(Vector3.UnitY, rotationMatrix);
		AxisZ = Vector3.Transform(Vector3.UnitZ, rotationMatrix);
	}

	/// <summary>
	/// Reads only OrientationQuat and leaves Rotation's angles unchanged.
	/// </summary>
	public void UpdateAxesFromQuaternion()
	{
		AxisX = Vector3.Transform(Vector3.UnitX, OrientationQuat);
		AxisY = Vector3.Transform(Vector3.UnitY, OrientationQuat);
		AxisZ = Vector3.Transform(Vector3.UnitZ, OrientationQuat);
	}
}
