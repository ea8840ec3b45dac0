/*
 * Animates a 16-point trail along a Hermite curve from the player craft toward a part of an enemy,
 * lasting 30 Update calls. Start seeds the endpoints, random tangents and a random target offset.
 * Update moves the endpoints to the current player and target positions on each call and samples
 * the curve, with each point lagging behind the one before it.
 */
using System;
using Microsoft.Xna.Framework;

public struct HermiteCurveEffect
{
	public void Reset()
	{
		this.ControlPoints = new Vector3[6];
		this.CurvePoints = new Vector3[16];
		for (int i = 0; i < 6; i++)
		{
			this.ControlPoints[i] = default(Vector3);
		}
		for (int j = 0; j < 16; j++)
		{
			this.CurvePoints[j] = default(Vector3);
		}
		this.IsActive = false;
		this.StageIndex = 0;
		this.EnemyIndex = 0;
		this.TargetIndex = 0;
		this.HasStarted = false;
	}

	public void Start(Vector3 start, Vector3 target, int stageIndex, int enemyIndex, int partIndex)
	{
		this.Life = 30;
		this.Age = 0;
		this.IsActive = true;
		this.StageIndex = stageIndex;
		this.EnemyIndex = enemyIndex;
		this.TargetIndex = partIndex;
		this.HasStarted = true;
		// Control points 1 and 3 are the curve's endpoints and 2 and 4 its tangents; 0 and 5 stay
		// zero and Update does not read them. The tangents' X is scaled by -sideSign, so it flips
		// with the side of the start that the target lies on.
		int sideSign = 1;
		if (start.X > target.X)
		{
			sideSign = -1;
		}
		this.ControlPoints[0] = Vector3.Zero;
		this.ControlPoints[1] = start;
		this.ControlPoints[2] = new Vector3((float)MainGame2.RandomUnit() * 1500f * -sideSign * MainGame2.ScreenScale, (float)MainGame2.RandomSigned() * 2500f * MainGame2.ScreenScale, (float)MainGame2.RandomSigned() * 1500f * MainGame2.ScreenScale);
		this.ControlPoints[3] = target;
		this.ControlPoints[4] = new Vector3((float)MainGame2.RandomUnit() * 500f * -sideSign * MainGame2.ScreenScale, (float)MainGame2.RandomSigned() * 500f * MainGame2.ScreenScale, (float)MainGame2.RandomSigned() * 500f * MainGame2.ScreenScale);
		this.ControlPoints[5] = Vector3.Zero;
		this.Offset = new Vector3((float)MainGame2.RandomSigned() * 50f * MainGame2.ScreenScale, (float)MainGame2.RandomSigned() * 50f * MainGame2.ScreenScale, (float)MainGame2.RandomSigned() * 50f * MainGame2.ScreenScale);
	}

	public void Update()
	{
		this.Life--;
		this.Age++;
		// Once the enemy part's life reaches 0 the target is no longer followed and the end point
		// stays where it last was, but the trail plays on until Life runs out.
		if (MainGame2.EnemyRig.Particles[this.StageIndex].Parts[this.EnemyIndex].Life <= 0)
		{
			this.IsActive = false;
		}
		Vector3 start = MainGame2.PlayerCraft.screenPoint;
		Vector3 target = MainGame2.EnemyRig.Particles[this.StageIndex].Particles[this.TargetIndex].Point;
		start.X -= 50f * MainGame2.ScreenScale;
		this.ControlPoints[1] = start;
		if (this.IsActive && this.HasStarted)
		{
			this.ControlPoints[3] = target + this.Offset;
		}
		// Each point lags 0.012 behind the one before and is clamped to 0..1. At Age 10, Progress
		// is 0.6 and point 15 sits at 0.6 - 0.18 = 0.42; by Age 20 even point 15 is at 1, and the
		// trail stays on the target until Life reaches 0 at Age 30, when all points are zeroed.
		this.Progress = this.Age * 0.06f;
		if (this.Life > 0)
		{
			for (int i = 0; i < 16; i++)
			{
				float amount = this.Progress - 0.012f * i;
				if (amount < 0f)
				{
					amount = 0f;
				}
				if (amount > 1f)
				{
					amount = 1f;
				}
				this.CurvePoints[i] = Vector3.Hermite(this.ControlPoints[1], this.ControlPoints[2], this.ControlPoints[3], this.ControlPoints[4], amount);
			}
			return;
		}
		for (int j = 0; j < 16; j++)
		{
			this.CurvePoints[j] = Vector3.Zero;
		}
	}

	public int Life;

	public int Age;

	public bool IsActive;

	public bool HasStarted;

	public int StageIndex;

	public int EnemyIndex;

	public int TargetIndex;

	public Vector3[] ControlPoints;

	public Vector3[] CurvePoints;

	public Vector3 Offset;

	public float Progress;
}
