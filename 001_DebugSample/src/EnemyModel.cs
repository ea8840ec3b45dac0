using Microsoft.Xna.Framework;

/// <summary>
/// The model of an enemy as its scripts see it: the bone matrices effects are attached to, the
/// clip a script asks for, and the beam flag. While an AnimatedModel is attached, Bones is its
/// BoneWorld and ApplyAnimation plays the clip on it; without one the request is only kept.
/// </summary>
public sealed class EnemyModel
{
    public AnimatedModel Skeleton;
    public Matrix[] Bones;
    public int Kind;
    public int Clip;
    public int Mode;
    public int Speed;
    public int AnimationLoop;
    public bool BeamOn;
    private Matrix[] ownBones;

    public EnemyModel()
    {
        // 55 bones, as many as AnimatedModel.BoneWorld holds.
        this.ownBones = new Matrix[55];
        for (int i = 0; i < 55; i++)
        {
            this.ownBones[i] = Matrix.Identity;
        }
        this.Attach(null);
    }

    public void Attach(AnimatedModel skeleton)
    {
        this.Skeleton = skeleton;
        this.Bones = (skeleton != null) ? skeleton.BoneWorld : this.ownBones;
        this.Clip = 0;
        this.Mode = 0;
        this.Speed = 1;
        this.AnimationLoop = 0;
        this.BeamOn = false;
    }

    /// <summary>
    /// Clip number, play mode and speed as AnimatedModel.Play takes them; ApplyAnimation starts it.
    /// </summary>
    public void PlayAnimation(int clip, int mode, int speed)
    {
        this.Clip = clip;
        this.Mode = mode;
        this.Speed = speed;
    }

    /// <summary>
    /// AnimationLoop is the clip that play mode 3 goes on to once this one ends.
    /// </summary>
    public void ApplyAnimation()
    {
        if (this.Skeleton != null && this.Skeleton.Asset != null)
        {
            this.Skeleton.StartFrame = this.AnimationLoop;
            this.Skeleton.Play(this.Clip, this.Mode, this.Speed);
        }
    }

    /// <summary>
    /// Plays clip of the model of the given kind once through, as a looping clip.
    /// </summary>
    public void Play(int kind, int clip)
    {
        this.Kind = kind;
        this.PlayAnimation(clip, 0, 1);
        this.ApplyAnimation();
    }
}
