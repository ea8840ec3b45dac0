using Microsoft.Xna.Framework;

/// <summary>
/// Emitter use of ShipState (PatternActor.Emitters). An emitter is free while Level is 0; Launch
/// takes it for Timer frames, and EnemyManager frees it when they have run out. Both work on the
/// array element itself (ref), since ShipState is a struct.
/// </summary>
public static class ShipStateExtensions
{
    public static void Reset(this ref ShipState state)
    {
        state.Id = 0;
        state.Level = 0;
        state.Kind = 0;
        state.Health = 0f;
        state.Radius = 0f;
        state.Phase = 0;
        state.IsActive = false;
        state.Origin = Vector3.Zero;
        state.Target = Vector3.Zero;
        state.Heading = Vector3.Zero;
        state.Offset = Vector3.Zero;
        state.Timer = 0;
        state.Stage = 0;
        state.Score = 0;
        state.Transform = Matrix.Identity;
        state.IsVisible = false;
        state.Speed = 0f;
        state.Angle = 0f;
    }

    /// <summary>
    /// kind, frames, speed and pic come from the shot; background is its isBG and rotation its
    /// turn in degrees. bone and muzzle say where on owner (an enemy slot) it is fired from, and the
    /// two scales size it.
    /// </summary>
    public static void Launch(this ref ShipState state, int kind, int frames, float speed, int pic, bool background, Vector3 rotation, int bone, int owner, int muzzle, float scaleX, float scaleY)
    {
        state.Reset();
        state.Level = 1;
        state.IsActive = true;
        state.Kind = kind;
        state.Timer = frames;
        state.Speed = speed;
        state.Id = pic;
        state.IsVisible = background;
        state.Heading = rotation;
        state.Stage = bone;
        state.Score = owner;
        state.Phase = muzzle;
        state.Radius = scaleX;
        state.Health = scaleY;
    }
}
