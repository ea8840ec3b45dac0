/*
 * Plain value-type records that group game state; none has methods, so everything that fills or
 * reads them lives elsewhere. As structs they are copied on assignment, so changing a field of a
 * copy read from an array or list leaves the stored element unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public struct ShipState
{
    public int Id;
    public int Level;
    public int Kind;
    public float Health;
    public float Radius;
    public int Phase;
    public bool IsActive;
    public Vector3 Origin;
    public Vector3 Target;
    public Vector3 Heading;
    public Vector3 Offset;
    public int Timer;
    public int Stage;
    public int Score;
    public Matrix Transform;
    public bool IsVisible;
    public float Speed;
    public float Angle;
}

/// <summary>
/// Model is a reference type, so copies of this struct still point at the same model object.
/// </summary>
public struct AnimatedModel3
{
    public Model ModelAsset;
    public CustomModelAnimation.RigidAnimationPlayer Animator;
    public CustomModelAnimation.ModelAnimationClip Clip;
    public bool IsPlaying;
    public Matrix BoneTransform;
    public Matrix BindTransform;
    public ModelBone Bone;
}

public struct ScreenPoint
{
    public int Id;
    public Vector2 Position2D;
    public int Flags;
}

public struct SpawnData
{
    public int Kind;
    public Vector3 Position;
    public int Group;
    public Vector3 Direction;
    public bool IsLocked;
    public bool IsHidden;
}

public struct HitInfo
{
    public int Id;
    public Vector3 Point;
    public bool IsHit;
}

public struct Marker
{
    public int Index;
    public Vector3 Location;
}

public struct Segment
{
    public Vector3 Origin;
    public Vector3 Target;
    public Vector3 Normal;
    public int Group;
    public int Slot;
    public int Priority;
    public bool IsEnabled;
}
