using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

/// <summary>
/// Fixed pool of 2000 bullet slots. A slot is live while Clock.btl &gt; 0. MainGame2.adz counts the
/// live slots, and MainGame2.aqt is the ring cursor that Spawn scans from.
/// </summary>
public sealed class BulletManager
{
    /// <summary>
    /// 0x7d0 is 2000. The loops here and the adz cap in Spawn each repeat this literal, so changing
    /// the pool size means changing all of them.
    /// </summary>
    public ActorTimer[] bullets = new ActorTimer[0x7d0];
    public Matrix WorldMatrix;
    public Vector3 Offset;
    public Vector3 Anchor;
    public Quaternion Orientation;
    public Spawner Host;
    public BulletManager()
    {
        this.ResetAll();
    }

    public void ResetAll()
    {
        for (int i = 0; i < 0x7d0; i++)
        {
            this.bullets[i].Initialize();
        }
    }

    public void Update()
    {
        MainGame2.abn = 0x1b;
        for (int i = 0; i < 0x7d0; i++)
        {
            if (this.bullets[i].Clock.btl > 0)
            {
                this.bullets[i].Clock.buz();
                if (this.bullets[i].IsFinished)
                {
                    // Finished bullets drift by arl.egp every frame. This happens before the Frame
                    // 2 rotation below, so the rotation acts on the drifted position.
                    this.bullets[i].Clock.btp += MainGame2.arl.egp;
                }
                // Frame 2 bullets turn with arl.ehu each frame. Finished ones pivot about arl.eji
                // and the rest about the origin. Velocity is turned too, so the heading stays
                // consistent with the new position.
                if (this.bullets[i].Frame == 2)
                {
                    if (this.bullets[i].IsFinished)
                    {
                        this.bullets[i].Clock.btp = Vector3.Transform(this.bullets[i].Clock.btp - MainGame2.arl.eji, MainGame2.arl.ehu) + MainGame2.arl.eji;
                    }
                    else
                    {
                        this.bullets[i].Clock.btp = Vector3.Transform(this.bullets[i].Clock.btp, MainGame2.arl.ehu);
                    }
                    this.bullets[i].Clock.bts = Vector3.Transform(this.bullets[i].Clock.bts, MainGame2.arl.ehu);
                }
                // Frame 11 steers only while btm is between 2 and 29. Finished bullets pull 0.5
                // toward aqu.dra and are held at speed 1. The others pull only 0.03 toward aqu.drj
                // at speed 0.5, so they turn much more slowly.
                if (((this.bullets[i].Frame == 11) && (this.bullets[i].Clock.btm > 1)) && (this.bullets[i].Clock.btm < 30))
                {
                    if (this.bullets[i].IsFinished)
                    {
                        this.bullets[i].Clock.bts += Vector3.Normalize(MainGame2.aqu.dra - this.bullets[i].Clock.btp) * 0.5f;
                        this.bullets[i].Clock.bts = Vector3.Normalize(this.bullets[i].Clock.bts) * 1f;
                    }
                    else
                    {
                        this.bullets[i].Clock.bts += Vector3.Normalize(MainGame2.aqu.drj - this.bullets[i].Clock.btp) * 0.03f;
                        this.bullets[i].Clock.bts = Vector3.Normalize(this.bullets[i].Clock.bts) * 0.5f;
                    }
                }
                if (this.bullets[i].IsFinished)
                {
                    // Screen position btq and view-space Target are refreshed every frame, because
                    // the hit tests and the off-screen cull below both read them.
                    this.bullets[i].Clock.btq = MainGame2.epq(this.bullets[i].Clock.btp);
                    this.bullets[i].Target = Vector3.Transform(this.bullets[i].Clock.btp, MainGame2.aiu);
                    this.bullets[i].Clock.btt = Vector3.Normalize(MainGame2.aqu.dra - this.bullets[i].Clock.btp);
                }
                else
                {
                    this.bullets[i].Clock.btq = MainGame2.epo(this.bullets[i].Clock.btp);
                    this.bullets[i].Target = Vector3.Transform(this.bullets[i].Clock.btp, MainGame2.arl.eie);
                    this.bullets[i].Clock.btt = Vector3.Normalize(MainGame2.aqu.drj - this.bullets[i].Clock.btp);
                }
                // IsPending is true only when the view-space Z is at or below zero. Only pending
                // bullets are tested against the player and the dpy entries.
                if (this.bullets[i].Target.Z > 0f)
                {
                    this.bullets[i].IsPending = false;
                }
                else
                {
                    this.bullets[i].IsPending = true;
                }
                if (!this.bullets[i].IsActive)
                {
                    // While arf.eaz or arf.eba is positive, every inactive bullet is destroyed as
                    // it is visited.
                    if ((MainGame2.arf.eaz > 0) || (MainGame2.arf.eba > 0))
                    {
                        this.DestroyBullet(i);
                    }
                    else if (this.bullets[i].IsPending)
                    {
                        // A hit needs drf > 0. The hit radius is ark.bir for this Frame, scaled by
                        // ScreenScale. A hit clears the slot directly rather than through
                        // DestroyBullet, so apl, eak and the jisseki tally do not move.
                        if (MainGame2.asa(MainGame2.aqu.drc, this.bullets[i].Clock.btq, MainGame2.ark.bir[this.bullets[i].Frame] * MainGame2.ScreenScale) && (MainGame2.aqu.drf > 0))
                        {
                            MainGame2.aqu.drl(this.bullets[i].Frame);
                            this.bullets[i].Clock.btl = 0;
                            MainGame2.adz--;
                            MainGame2.aqz.dlk(this.bullets[i].Clock.btp, this.bullets[i].Clock.bts * this.bullets[i].Clock.bue, this.bullets[i].IsFinished);
                            if ((this.bullets[i].Frame == 1) || (this.bullets[i].Frame == 2))
                            {
                                MainGame2.aqz.dlk(5, this.bullets[i].Clock.btp, this.bullets[i].Clock.bts, this.bullets[i].IsFinished, this.bullets[i].Frame);
                            }
                        }
                        // Only Frame 0 bullets are cancelled this way: within 200 * ScreenScale of
                        // drc, while eau is 0x17.
                        if (((MainGame2.arf.eau > 0) && (MainGame2.arf.eau == 0x17)) && ((this.bullets[i].Frame == 0) && (Vector3.Distance(this.bullets[i].Clock.btq, MainGame2.aqu.drc) < (200f * MainGame2.ScreenScale))))
                        {
                            this.DestroyBullet(i);
                            MainGame2.apl++;
                            MainGame2.arf.eay++;
                        }
                        // Box test against the 120 dpy entries: 168 left, 128 right, and 45 up or
                        // down, all times ScreenScale. The btl > 0 check stops a bullet that is
                        // already destroyed from being counted again by a later entry.
                        for (int j = 0; j < 120; j++)
                        {
                            if ((((MainGame2.aqw.dpy[j].dpr > 0) && (this.bullets[i].Clock.btl > 0)) && (MainGame2.aqw.dpy[j].dpt != 0)) && ((MainGame2.aqw.dpy[j].dpt != 1) || (this.bullets[i].Frame == 0)))
                            {
                                if ((((MainGame2.aqw.dpy[j].dpi.X > (this.bullets[i].Clock.btq.X - (168f * MainGame2.ScreenScale))) && (MainGame2.aqw.dpy[j].dpi.X < (this.bullets[i].Clock.btq.X + (128f * MainGame2.ScreenScale)))) && (MainGame2.aqw.dpy[j].dpi.Y > (this.bullets[i].Clock.btq.Y - (45f * MainGame2.ScreenScale)))) && (MainGame2.aqw.dpy[j].dpi.Y < (this.bullets[i].Clock.btq.Y + (45f * MainGame2.ScreenScale))))
                                {
                                    this.DestroyBullet(i);
                                    MainGame2.apl++;
                                    MainGame2.arf.eay++;
                                }
                            }
                        }
                    }
                }
                if (this.bullets[i].Clock.btl > 0)
                {
                    // The off-screen cull waits until btm passes 20, so bullets that start outside
                    // the view can enter it. For example, at width 1280 the right edge is at 1408.
                    if (this.bullets[i].Clock.btm > 20)
                    {
                        if ((((this.bullets[i].Clock.btq.X < (-30f * MainGame2.ScreenScale)) || (this.bullets[i].Clock.btq.X > (MainGame2.ScreenWidth * 1.1f))) || (this.bullets[i].Clock.btq.Y > (MainGame2.ScreenHeight * 1.5f))) || (this.bullets[i].Clock.btq.Y < (-MainGame2.ScreenHeight * 0.5f)))
                        {
                            this.bullets[i].Clock.btl = 0;
                            this.bullets[i].Clock.btk = 0;
                            MainGame2.adz--;
                            // continue skips the lifetime check, so adz is decremented only once.
                            continue;
                        }
                    }
                    if (this.bullets[i].Clock.btm > this.bullets[i].Clock.bto)
                    {
                        this.bullets[i].Clock.btl = 0;
                        this.bullets[i].Clock.btk = 0;
                        MainGame2.adz--;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Frame 0 leaves one ejz burst and other frames leave three. Finished bullets use akb, others
    /// aka. jisseki[13] counts only while aah is false.
    /// </summary>
    private void DestroyBullet(int index)
    {
        this.bullets[index].Clock.btl = 0;
        MainGame2.adz--;
        int num = 1;
        if (this.bullets[index].Frame != 0)
        {
            num = 3;
        }
        for (int i = 0; i < num; i++)
        {
            if (this.bullets[index].IsFinished)
            {
                MainGame2.akb.ejz(this.bullets[index].Clock.btp);
            }
            else
            {
                MainGame2.aka.ejz(this.bullets[index].Clock.btp);
            }
        }
        MainGame2.aqz.dlk(this.bullets[index].Clock.btp, this.bullets[index].Clock.bts * this.bullets[index].Clock.bue, this.bullets[index].IsFinished);
        MainGame2.arf.eak++;
        MainGame2.apk++;
        if (!MainGame2.aah)
        {
            MainGame2.GameConfig.elx.jisseki[13]++;
        }
    }

    public void Spawn(int kind, int mode, int frame, Vector3 position, bool finished)
    {
        // With adz below 2000 at least one slot is free, so the wrapping scan ends. aqt is left on
        // the new slot, and the next Spawn starts scanning from there.
        if (MainGame2.adz < 0x7d0)
        {
            while (this.bullets[MainGame2.aqt].Clock.btl != 0)
            {
                MainGame2.aqt++;
                if (MainGame2.aqt >= 0x7d0)
                {
                    MainGame2.aqt = 0;
                }
            }
            this.bullets[MainGame2.aqt].Clock.buy();
            this.bullets[MainGame2.aqt].Clock.buy(kind, mode, MainGame2.aqt, position);
            this.bullets[MainGame2.aqt].Reset();
            this.bullets[MainGame2.aqt].Frame = frame;
            if (finished)
            {
                this.bullets[MainGame2.aqt].IsFinished = true;
                // Finished bullets are projected with aiw, others with aiv, so btq is valid before
                // the first Update.
                this.bullets[MainGame2.aqt].Clock.btq = MainGame2.arl.eif.Project(MainGame2.aqx.bullets[MainGame2.aqt].Clock.btp, MainGame2.aiw, MainGame2.aiu, MainGame2.arl.eid);
            }
            else
            {
                this.bullets[MainGame2.aqt].Clock.btq = MainGame2.arl.eif.Project(MainGame2.aqx.bullets[MainGame2.aqt].Clock.btp, MainGame2.aiv, MainGame2.aiu, MainGame2.arl.eid);
            }
            MainGame2.adz++;
        }
    }


    /// <summary>
    /// Sets bnq, then starts bht(0x104 + bms) on the first bur entry among anw whose bhk &lt;= 0.
    /// At most one entry starts per call. The eqj branch also needs arf.ear &gt; 0, and if that
    /// fails it does not fall through to the other branches.
    /// </summary>
    public void FireAtEnemy(int index)
    {
        MainGame2.aqv.avl[index].bnq = true;
        if (MainGame2.ark.eqj(MainGame2.aqv.avl[index].bml))
        {
            if (MainGame2.arf.ear > 0)
            {
                for (int i = 0; i < MainGame2.anw; i++)
                {
                    if (MainGame2.aqv.avl[index].bmh.bur[i].bhk <= 0)
                    {
                        MainGame2.aqv.avl[index].bmh.bur[i].bht(0x104 + MainGame2.aqv.avl[index].bms);
                        return;
                    }
                }
            }
        }
        else if (MainGame2.ark.biw(MainGame2.aqv.avl[index].bml))
        {
            for (int j = 0; j < MainGame2.anw; j++)
            {
                if (MainGame2.aqv.avl[index].bmh.bur[j].bhk <= 0)
                {
                    MainGame2.aqv.avl[index].bmh.bur[j].bht(0x104 + MainGame2.aqv.avl[index].bms);
                    return;
                }
            }
        }
        else if (MainGame2.ark.eqk(MainGame2.aqv.avl[index].bml))
        {
            for (int k = 0; k < MainGame2.anw; k++)
            {
                if (MainGame2.aqv.avl[index].bmh.bur[k].bhk <= 0)
                {
                    MainGame2.aqv.avl[index].bmh.bur[k].bht(0x104 + MainGame2.aqv.avl[index].bms);
                    return;
                }
            }
        }
    }
}
