using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Draws the stage backdrop. Model is the backdrop of the stage being shown and stays null, so
/// nothing is drawn, until a stage sets one. cal is read by the model shaders as 1 / (cal + 1).
/// </summary>
public sealed class BackdropRenderer
{
	public Model Model;

	public float cal;

	/// <summary>
	/// Draws every mesh of Model with the named technique in the camera world.
	/// </summary>
	public void can(string technique)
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
				effect.Parameters[StringResolver.DecodeString(1182628849)].SetValue(MainGame2.ajb);
				if (this.cal + 1f != 0f)
				{
					effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (this.cal + 1f));
				}
			}
			mesh.Draw();
		}
	}
}
