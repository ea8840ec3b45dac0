/*
 * Represents one short-lived particle or pickup as a mutable struct. One of the initializers seeds
 * position, velocity, spin, scale and LifeTime according to a type code, and Update is then called
 * once per frame to steer, decay and move it by that type. Update returns false once the object
 * should be dropped, either because LifeTime ran out or because a pickup reached the player.
 * Because it is a struct, callers must initialize and update the stored element itself, not a
 * copy, or the changes are lost.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using System.Runtime.InteropServices;

namespace SELSALOR
{
    public struct GameObject : IVertexType
    {
        /// <summary>
        /// The stride is the marshalled size of the whole struct, 76 bytes with the default
        /// sequential layout, and the two elements read only its first 32 bytes. TEXCOORD1 gets
        /// Position with Scale, and TEXCOORD2 gets RotateAxis with Rotation, so reordering those
        /// four fields changes what the shader receives.
        /// </summary>
        public static readonly VertexDeclaration VertexDecl = new VertexDeclaration(
                Marshal.SizeOf(typeof(GameObject)),
                new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 1),
                new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 2)
            );

        public Vector3 Position;
        public float Scale;
        public Vector3 RotateAxis;
        public float Rotation;
        public float speed;
        public int type;
        public Vector3 Velocity;
        public float RotationSpeed;
        public float LifeTime;

        /// <summary>
        /// Frame counter incremented at the start of each Update. Initializers start it at 0, 5 or
        /// 15, which shifts when the cnt thresholds in Update are crossed.
        /// </summary>
        public int cnt;
        public Vector3 spos;
        
        public VertexDeclaration VertexDeclaration
        {
            get { return VertexDecl; }
        }

        /// <summary>
        /// Leaves type and Position as they were and only seeds motion: velocity has length 3 in
        /// the XY plane at angle rad1. If RandomFloatA returned 0.25, rad1 is pi/2 and Velocity is
        /// about (0, 3, 0).
        /// </summary>
        public void Initialize(Random rnd)
        {
            cnt = 0;
            float rad1 = MainGame2.RandomFloatA() * ((float)Math.PI * 2.0f);
            Velocity = new Vector3((float)Math.Cos(rad1), (float)Math.Sin(rad1), 0.0f) * 3;
            float rad2 = MainGame2.RandomFloatA() * ((float)Math.PI * 2.0f);
            float rad3 = MainGame2.RandomFloatA() * ((float)Math.PI * 2.0f);
            RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad2, 0.0f, rad3));
            Rotation = MainGame2.RandomFloatA() * ((float)Math.PI * 2);
            RotationSpeed = MainGame2.RandomFloatA() * ((float)Math.PI * 2);
            Scale = 0.5f + MainGame2.RandomFloatA();
            LifeTime = 20.0f + 10.0f * MainGame2.RandomFloatA();
        }

        /// <summary>
        /// Both angles are 2 pi, a full turn, so RotateAxis comes out as UnitX up to rounding. The
        /// object starts with fixed spin, scale 1.3 and a straight drift of 20 along negative X.
        /// </summary>
        public void InitializeLaser(Vector3 birthpos, int typ)
        {
            type = typ;
            cnt = 5;
            float rad1 = (float)Math.PI * 2.0f;
            float rad2 = (float)Math.PI * 2.0f;
            Position.X = birthpos.X;
            Position.Y = birthpos.Y;
            Position.Z = birthpos.Z;
            Velocity.X = -20;
            Velocity.Y = 0.0f;
            Velocity.Z = 0.0f;
            RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
            LifeTime = 200.0f;
            Rotation = (float)Math.PI * 2;
            RotationSpeed = (float)Math.PI * 2.0f;
            Scale = 1.3f;
        }

        public void InitializeLaserBG(Vector3 birthpos,Vector3 vec, int typ)
        {
            type = typ;
            cnt = 0;
            float rad1 = (float)Math.PI * 2.0f;
            float rad2 = (float)Math.PI * 2.0f;
            Position.X = birthpos.X;
            Position.Y = birthpos.Y;
            Position.Z = birthpos.Z;
            Velocity = vec * 50;
            RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
            LifeTime =360.0f;
            Rotation = (float)Math.PI * 2;
            RotationSpeed = (float)Math.PI * 2.0f;
            Scale = 5.0f;
        }
        /// <summary>
        /// Jitters the position by 10 * (RandomFloatB - 0.5) per axis and starts cnt at 15. speed =
        /// 1 + Zdist * 0.05, for example 6 for a Zdist of 100, is the base that the type 5 branch
        /// of Update raises each frame to build its homing power.
        /// </summary>
        public void CreateBGitem(Vector3 birthpos, int typ, float Zdist)
        {
            MainGame2.TraceId = 45;
            type = typ;
            
            float rad1 = (MainGame2.RandomFloatB() - 0.5f) * 0.5f * (float)Math.PI * 2.0f;
            float rad2 = (MainGame2.RandomFloatB() - 0.5f) * 0.5f * (float)Math.PI * 2.0f;
            cnt = 15;
            Position.X = birthpos.X + 10 * (MainGame2.RandomFloatB() - 0.5f);
            Position.Y = birthpos.Y + 10 * (MainGame2.RandomFloatB() - 0.5f);
            Position.Z = birthpos.Z + 10 * (MainGame2.RandomFloatB() - 0.5f);
            Velocity.X = 50 * (MainGame2.RandomFloatB() - 0.5f);
            Velocity.Y = 50 * (MainGame2.RandomFloatB() - 0.5f);
            Velocity.Z = 50 * (MainGame2.RandomFloatB() - 0.5f);
            speed = 1+Zdist*0.05f;
            LifeTime = 360.0f;
            RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
            Rotation = (0.5f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
            RotationSpeed = (0.8f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
            Scale = 5.0f;
        }
        /// <summary>
        /// Only types 3 and 4 are set up here; for any other typ only type and cnt change, and all
        /// other fields keep their previous values.
        /// </summary>
        public void Initialize(Random rnd, Vector3 birthpos, int typ,float itemsize,float vecspeed)
        {
            MainGame2.TraceId = 44;
            type = typ;
            
            cnt = 0;
            float rad1 = (MainGame2.RandomFloatB() - 0.5f) * 0.5f * (float)Math.PI * 2.0f;
            float rad2 = (MainGame2.RandomFloatB() - 0.5f) * 0.5f * (float)Math.PI * 2.0f;
            if (type == 3 || type == 4)
            {
                Position.X = birthpos.X;
                Position.Y = birthpos.Y;
                Position.Z = birthpos.Z;
                Velocity.X = MainGame2.RandomSigned();
                Velocity.Y = MainGame2.RandomSigned() ;
                Velocity.Z = MainGame2.RandomSigned();
                if (type == 3)
                {
                    Velocity = Vector3.Normalize(Velocity) * MainGame2.RandomSigned() * 325.0f * vecspeed;
                   
                }
                if (type == 4)
                {
                    Velocity = Vector3.Normalize(Velocity) * MainGame2.RandomSigned() * 1000.0f * vecspeed;
                   
                }
                RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
                LifeTime = 100.0f + MainGame2.RandomSigned() * 10;
                Rotation = (0.5f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
                RotationSpeed = (0.8f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
                if (type == 3)
                {
                    Scale = 4.5f + MainGame2.RandomFloatC() * 2.7f;
                    
                }
                if (type == 4)
                {
                    Scale = 2.5f + MainGame2.RandomFloatC() * 1.7f;
                }
               
                Scale += itemsize;
            }
           
        }
        /// <summary>
        /// Handles types 0, 1, 2 and 5; any other typ only sets type and cnt. The type 5 branch
        /// does not set speed, so the homing in Update builds from whatever speed the struct
        /// already held.
        /// </summary>
        public void Initialize(Random rnd,Vector3 birthpos,int typ)
        {
            MainGame2.TraceId = 43;
            type = typ;
            cnt = 0;
            float rad1 = (MainGame2.RandomFloatB() - 0.5f) * 0.5f * (float)Math.PI*2.0f;
            float rad2 = (MainGame2.RandomFloatB() - 0.5f) * 0.5f * (float)Math.PI * 2.0f;
            if (type == 1)
            {
                Position.X = birthpos.X + 3*(MainGame2.RandomFloatB()-0.5f);
                Position.Y = birthpos.Y + 3*(MainGame2.RandomFloatB()-0.5f);
                Position.Z = birthpos.Z + 3*(MainGame2.RandomFloatB()-0.5f);
                Velocity.X = -20;
                Velocity.Y = 0.0f;
                Velocity.Z = 0.0f;
                RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
                LifeTime = 200.0f;
                Rotation = (0.5f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
                RotationSpeed = (0.8f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
                Scale = 1.2f;

            }
            if (type == 5)
            {
                cnt = 15;
                Position.X = birthpos.X + 10 * (MainGame2.RandomFloatB() - 0.5f);
                Position.Y = birthpos.Y + 10 * (MainGame2.RandomFloatB() - 0.5f);
                Position.Z = birthpos.Z + 10 * (MainGame2.RandomFloatB() - 0.5f);
                Velocity.X = 50 * (MainGame2.RandomFloatB() - 0.5f);
                Velocity.Y = 50 * (MainGame2.RandomFloatB() - 0.5f);
                Velocity.Z = 50 * (MainGame2.RandomFloatB() - 0.5f);
                RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
                LifeTime = 240.0f;
                Rotation = (0.5f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
                RotationSpeed = (0.8f + MainGame2.RandomFloatB()) * 2 * (float)Math.PI;
                Scale = 5.0f;
            }
            if (type == 2)
            {
                Position.X = birthpos.X + 3 * MainGame2.RandomSigned();
                Position.Y = birthpos.Y + 3 * MainGame2.RandomSigned();
                Position.Z = birthpos.Z + 3 * MainGame2.RandomSigned();
                Velocity.X = MainGame2.RandomSigned();
                Velocity.Y = MainGame2.RandomSigned() ;
                Velocity.Z = MainGame2.RandomSigned();
                Velocity = Vector3.Normalize(Velocity) * MainGame2.RandomSigned() * 85.0f;
                Velocity.X += (MainGame2.RandomSigned() * 10.0f + 20.0f);
                RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
                LifeTime = 90.0f + MainGame2.RandomSigned() *10;
                Rotation = (0.5f + MainGame2.RandomFloatC()) * 2 * (float)Math.PI;
                RotationSpeed = (1.5f + MainGame2.RandomFloatC()) * 2 * (float)Math.PI;
                Scale = 0.7f + MainGame2.RandomFloatC() * 0.7f;
                
            }
            if (type == 0)
            {
                Position.X = birthpos.X + 2*(MainGame2.RandomFloatC() - 0.5f);
                Position.Y = birthpos.Y + 2*(MainGame2.RandomFloatC() - 0.5f);
                Position.Z = birthpos.Z + 2*(MainGame2.RandomFloatC() - 0.5f);
                Velocity.X = -15 + 5 * MainGame2.RandomFloatB() ;
                Velocity.Y = -2 + 10 * MainGame2.RandomFloatC() ;
                Velocity.Z = -5 + 10 * MainGame2.RandomFloatC();
                // Type 0 uses UnitZ as its base axis. Its scale of 1.3 is overwritten by the first
                // Update, which sets Scale to LifeTime * 0.1 = 4.0 before LifeTime drops to 39.
                RotateAxis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateFromYawPitchRoll(rad1, 0.0f, rad2));
                LifeTime = 40.0f;
                Rotation = (1.5f + MainGame2.RandomFloatC()) * 2 * (float)Math.PI;
                RotationSpeed = (1.5f + MainGame2.RandomFloatC()) * 2 * (float)Math.PI;
                Scale = 1.3f;

            }

           

        }
        
        /// <summary>
        /// Applies type-specific steering, then adds Velocity * dt to Position and RotationSpeed *
        /// dt to Rotation, runs the pickup test for types 1 and 5, and decrements LifeTime.
        /// Damping, gravity and scale changes are applied per call, not scaled by dt. An object
        /// starting with a LifeTime of 40 returns true 39 times and false on the 40th call.
        /// </summary>
        public Boolean Update(float dt)
        {
            MainGame2.TraceId = 42;
            cnt++;
            switch (type)
            {
                case 0: 
                    // Scale follows the remaining lifetime, shrinking by 0.1 per frame from 4.0 to
                    // 0.1 for a LifeTime of 40.
                    Velocity.X *= 0.99f;
                    Velocity.Y *= 0.99f;
                    Velocity.Z *= 0.99f;
                    Velocity.Y += -0.5f;
                    Scale = LifeTime * 0.1f;
                    break;
                case 1:
                    if (MainGame2.PlayerCraft.health>0)
                    {
                        // Velocity is rebuilt toward the player at speed 50 every frame and then
                        // scaled. Before cnt 20 the factor -(20 - cnt) * 0.02 is negative, so the
                        // item backs away (cnt 1 gives -0.38, a speed of 19); at cnt 20 it stops;
                        // after that it speeds up toward the player, reaching 50 at cnt 40 with no
                        // upper limit. With health at 0 the last Velocity is kept.
                        Velocity = Vector3.Normalize(MainGame2.PlayerCraft.position - Position) * 50f;
                    }
                    if (MainGame2.PlayerCraft.health>0 && cnt < 20)
                    {
                        Velocity *= -(20 - cnt) * 0.02f;
                        
                    }
                    else if (MainGame2.PlayerCraft.health>0 && cnt>=20)
                    {
                        Velocity *= (cnt-20) * 0.05f;
                    }
                    break;
                case 2: Velocity.X *= 0.97f;
                    Velocity.Y *= 0.97f;
                    Velocity.Z *= 0.97f;
                    Velocity.Y += -0.20f;
                    // A starting scale of 0.7 reaches 0 after 28 frames; the clamp below then
                    // holds it at 0 while LifeTime keeps running.
                    Scale -= 0.025f;
                    break;
                case 3:Velocity.X *= 0.97f;
                    Velocity.Y *= 0.97f;
                    Velocity.Z *= 0.97f;
                    Velocity.Y += -2f;
                    // Types 3 and 4 share the same motion: 3 percent damping, gravity of 2 per
                    // frame, and a scale shrinking by 3 percent, so the scale never reaches 0 and
                    // only LifeTime ends them.
                    Scale *= 0.97f;
                    break;
                case 4:
                    Velocity.X *= 0.97f;
                    Velocity.Y *= 0.97f;
                    Velocity.Z *= 0.97f;
                    Velocity.Y += -2;
                    Scale *= 0.97f;
                    break;
                case 5:
                    if (MainGame2.PlayerCraft.health > 0)
                    {
                        // After cnt 20 the item homes on the player's world position with power
                        // speed * 5, doubled after cnt 200 and capped at 1000. Starting from
                        // CreateBGitem with a Zdist of 100 (speed 6, cnt 15), cnt 21 gives speed
                        // 12 and power 60.
                        speed++;
                        if (cnt>20){
                            Velocity = Vector3.Normalize(MainGame2.PlayerCraft.worldPosition - Position);
                            float power = speed * 5.0f;
                            if (cnt > 200)
                            {
                                power += power;
                            }
                            if (power > 1000.0f)
                            {
                                power = 1000.0f;
                            }
                            Velocity *= power;
                        }
                    }
                    
                     
                    break;
               }
            Position.X += Velocity.X * dt;
            Position.Y += Velocity.Y * dt; ;
            Position.Z += Velocity.Z * dt;
            Rotation += RotationSpeed * dt;
            if (Scale < 0.0f)
            {
                Scale = 0.0f;
            }
           
            if (type == 1)
            {
                // Half-width in pixels of the pickup square, scaled with the screen; for example,
                // 60 for a ScreenScale of 1.5. The player's screen point must lie strictly inside
                // the square around the projected item.
                float xy = 40.0f * MainGame2.ScreenScale;
                spos = MainGame2.Graphics.Viewport.Project(Position, MainGame2.ProjectionMatrix, MainGame2.ViewMatrix, MainGame2.Graphics.World);
                if (MainGame2.PlayerCraft.screenPoint.X > spos.X - xy && MainGame2.PlayerCraft.screenPoint.X < spos.X + xy && MainGame2.PlayerCraft.screenPoint.Y > spos.Y - xy && MainGame2.PlayerCraft.screenPoint.Y < spos.Y + xy
      ) {
                    // LifeTime -1 becomes -2 after the decrement below, so this call returns false
                    // and the item is dropped in the same frame it is collected.
                    LifeTime = -1;
                    MainGame2.CollectItem();
                    MainGame2.Stats.ItemCount++;
                    if (MainGame2.IsReplay == false)
                    {
                        MainGame2.GameConfig.saveData.@jisseki[16]++;
                    }
                    if (MainGame2.Progress.ItemCollected == false)
                    {
                        MainGame2.Progress.ItemCollected = true;
                    }
                }
            }
             
            if (type == 5)
            {
              
                // The projection is stored in spos, but collection here is decided by a
                // world-space distance under 10 from the player, not by screen position.
                spos = MainGame2.Graphics.Viewport.Project(Position, MainGame2.BackgroundProjection, MainGame2.ViewMatrix, Matrix.Identity);
                if (Vector3.Distance( Position,MainGame2.PlayerCraft.worldPosition) <10.0f)
                {
                    LifeTime = -1;
                    MainGame2.CollectItem();
                    MainGame2.Stats.ItemCount++;
                    if (MainGame2.IsReplay == false && MainGame2.CurrentPhase == GameScene.INGAME)
                    {
                        MainGame2.GameConfig.saveData.@jisseki[16]++;
                    }
                    if (MainGame2.Progress.ItemCollected == false)
                    {
                        MainGame2.Progress.ItemCollected = true;
                    }
                }
                
            }
            LifeTime--;

            if (Scale < 0)
            {
                LifeTime = -1;
            }
            return (LifeTime > 0.0f);
        }

        
    }
}
