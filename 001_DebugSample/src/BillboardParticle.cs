/*
 * Holds the state of one camera-facing particle. Spawn sets lifetime, anchor and scale and zeroes
 * age. Each Update runs only while lifetime is above zero: it moves one step and rebuilds the
 * billboard from the shared MainGame2.Camera. Reset leaves scale and billboard as they were.
 */
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;

[StructLayout(LayoutKind.Sequential)]
public struct BillboardParticle
{
    public int lifetime;
    public int age;
    public float scale;
    public Vector3 anchor;
    public Matrix billboard;
    public void Reset()
    {
        this.lifetime = 0;
        this.age = 0;
        this.anchor = Vector3.Zero;
    }

    public void Spawn(int lifetime, Vector3 anchor, float scale)
    {
        this.lifetime = lifetime;
        this.anchor = anchor;
        this.age = 0;
        this.scale = scale;
    }

    public void Update()
    {
        if (this.lifetime > 0)
        {
            this.age++;
            this.lifetime--;
            // The anchor is moved by Camera.World first, so the billboard follows that transform
            // and not the raw anchor.
            this.billboard = Matrix.CreateBillboard(Vector3.Transform(this.anchor, MainGame2.Camera.World), MainGame2.Camera.EyePosition, MainGame2.Camera.UpVector, (Vector3?)(MainGame2.Camera.ViewWorld.Translation - MainGame2.Camera.EyePosition));
        }
    }
}
