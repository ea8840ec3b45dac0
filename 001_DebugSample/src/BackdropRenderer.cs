using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Draws the stage backdrop. Model is the backdrop of the stage being shown and stays null, so
/// nothing is drawn, until a stage sets one. Scale is read by the model shaders as 1 / (Scale + 1).
/// </summary>
public sealed class BackdropRenderer
{
	public Model Model;

	public float Scale;

	/// <summary>
	/// Draws every mesh of Model with the named technique in the camera world.
	/// </summary>
	public void Draw(string technique)
	{
		if (this.Model == null)
		{
			return;
		}
		foreach (ModelMesh mesh in this.Model.Meshes)
		{
			foreach (Effect effect in mesh.Effects)
			{
				effect.CurrentTechnique = effect.Techniques[technique];
				effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(MainGame2.Camera.World);
				effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
				effect.Parameters[StringResolver.DecodeString(1182628849)].SetValue(MainGame2.FarViewProjection);
				if (this.Scale + 1f != 0f)
				{
					effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (this.Scale + 1f));
				}
			}
			mesh.Draw();
		}
	}
}
