/*
 * Defines plain data holders: muzzle offsets, motion and attack command lists, enemy placement
 * records, camera paths, menu nodes and render tuning values. The classes are public fields with
 * no behaviour beyond construction, copying and ordering. Every copy constructor except
 * Placelist's builds new containers and clones or value-copies each element, so an edited copy
 * leaves its source untouched. Placelist's copy shares its Placedata objects with the source.
 * Commandmove and CommandAttack implement IComparable to sort lists by param[0], and Placedata to
 * sort by birthcnt.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Pipeline
{
    /// <summary>
    /// 銃口位置
    /// </summary>
    public class Muzzle
    {
        public int boneIndex;
        public Vector3 offset;
        public Vector3 rotation;
        public int parentPartsIndex;

        /// <summary>
        /// The default muzzle is bone 0 on parent part 0, with zero offset and rotation.
        /// </summary>
        public Muzzle()
        {
            boneIndex = 0;
            offset = Vector3.Zero;
            rotation = Vector3.Zero;
            parentPartsIndex = 0;
        }
        /// <summary>
        /// Each field is an int or a Vector3 struct, so the copy shares no state with m.
        /// </summary>
        public Muzzle(Muzzle m)
        {
            boneIndex = m.boneIndex;
            offset = m.offset;
            rotation = m.rotation;
            parentPartsIndex = m.parentPartsIndex;
        }
    }

    public class Muzzledata
    {
        public List<Muzzle> muzzle;

        public Muzzledata()
        {
            muzzle = new List<Muzzle>();
        }
        /// <summary>
        /// Clones every Muzzle through its copy constructor so later edits to the copy's entries do
        /// not reach m; an empty source gives an empty list.
        /// </summary>
        public Muzzledata(Muzzledata m)
        {
            muzzle = new List<Muzzle>();
            foreach (Muzzle md in m.muzzle)
            {
                muzzle.Add(new Muzzle(md));
            }
        }
    }

    /// <summary>
    /// モーションコマンド１つ分のクラス
    /// </summary>
    public class Commandmove : IComparable
    {

        public int type;
        public int loop;
        public bool cameraplane;
        public int[] param;
        public List<TransRot> transrot;

        /// <summary>
        /// cameraplane starts true, and param always starts as seven zeros.
        /// </summary>
        public Commandmove()
        {
            type = 0;
            loop = 0;
            cameraplane = true;
            param = new int[7];
            transrot = new List<TransRot>();
        }

        /// <summary>
        /// Orders commands by param[0] only, so sorting values 30, 0, 12 gives 0, 12, 30. List.Sort
        /// is unstable, so commands with equal param[0] may swap places. The argument must be a
        /// Commandmove: another type throws InvalidCastException and null throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(object x)
        {
            Commandmove y = (Commandmove)x;
            return param[0].CompareTo(y.param[0]);
        }
        /// <summary>
        /// param is copied into a fresh seven-element array, so CopyTo throws if c.param is longer
        /// than seven. TransRot is a struct, so the new list holds independent copies of each entry
        /// rather than shared objects.
        /// </summary>
        public Commandmove(Commandmove c)
        {
            type = c.type;
            loop = c.loop;
            cameraplane = c.cameraplane;
            param = new int[7];
            c.param.CopyTo(param, 0);
            transrot = new List<TransRot>(c.transrot);
        }
    }

    /// <summary>
    /// モーションデータのクラス
    /// </summary>
    public class Movedata
    {
        public string name;

        public List<Commandmove> command;

        public Movedata()
        {
            command = new List<Commandmove>();
        }

        /// <summary>
        /// Each command is cloned through the Commandmove copy constructor, so the copy's command
        /// list and param arrays are independent of m.
        /// </summary>
        public Movedata(Movedata m)
        {
            name = m.name;
            command = new List<Commandmove>();
            foreach (Commandmove c in m.command)
            {
                command.Add(new Commandmove(c));
            }
        }

    }

    /// <summary>
    /// 配置データのコマンドリスト
    /// </summary>
    public class Placelist
    {
        public List<Placedata> placedata;

        public Placelist()
        {
            placedata = new List<Placedata>();
        }
        /// <summary>
        /// The list constructor copies only references: both lists hold the same Placedata objects,
        /// so changing a field of an entry shows through both, while adding or removing entries
        /// affects only one list.
        /// </summary>
        public Placelist(Placelist p)
        {
            placedata = new List<Placedata>(p.placedata);
        }

    }

    /// <summary>
    /// カメラ制御用構造体
    /// </summary>
    public class Cameracmd
    {
        public int cmdtype;
        public int frame;
        public float value1;
        public float value2;
        public float value3;
        public float value4;
        public float value5;
        public Cameracmd()
        {
            cmdtype = 0;
            frame = 0;
            value1 = 0.0f;
            value2 = 0.0f;
            value3 = 0.0f;
            value4 = 0.0f;
            value5 = 0.0f;
        }
        /// <summary>
        /// Every field is a value type, so this is a full independent copy.
        /// </summary>
        public Cameracmd(Cameracmd cp)
        {
            cmdtype = cp.cmdtype;
            frame = cp.frame;
            value1 = cp.value1;
            value2 = cp.value2;
            value3 = cp.value3;
            value4 = cp.value4;
            value5 = cp.value5;
        }
    }

    /// <summary>
    /// カメラパス１要素分  Catmull-Romスプライン曲線で利用
    /// </summary>
    public class Pathkey
    {
        public Vector3 point;   // 制御点
        public Vector3 handle;  // 方向
        public Pathkey()
        {
            point = Vector3.Zero;
            handle = Vector3.Zero;
        }
        public Pathkey(Pathkey copy)
        {
            point = copy.point;
            handle = copy.handle;
        }
    }

    /// <summary>
    /// カメラパスのリスト
    /// </summary>
    public class PathList
    {
        public int pathtype;  // 曲線の種類　0:線形補間   1：Catmull-Romスプライン
        public List<Pathkey> pathkey; // 制御点リスト
        public List<Cameracmd> camcmd; // カメラ制御コマンドリスト
        /// <summary>
        /// PathList has no copy constructor; pathtype starts at 0, and both lists start empty, not
        /// null.
        /// </summary>
        public PathList()
        {
            pathtype = 0;
            pathkey = new List<Pathkey>();
            camcmd = new List<Cameracmd>();
        }
    }

    /// <summary>
    /// 配置データの内容
    /// </summary>
    public class Placedata : IComparable
    {
        public string name;      // ファイル名
        public int birthcnt;     // 出現フレーム
        public int birthtype;   // 配置状態 0:地上 1:飛行
        public int enemytype;          // 敵キャラ種類 0:戦車 1:鈍重　2:速度UP  3:キャノン 4:速射　5:追尾　6:偏差　7:位置固定　8:ブースター搭載  9:歩兵 10:撤退 11:追尾高速 
        public int movetype;     // 行動パターン
        public int attacktype;  // 攻撃パターン
        public int var1;     // 変数１ 行動後の移動方向など
        public int var2;     // 変数２　隊列管理用
        public int var3;     // 変数３　指定ポイントなど存在するが未使用
        public int life;     // 耐久力
        public int wait;     // 初動待ちフレーム
        public bool cameraplane;    // カメラ回転に合わせて配置の方向も回転させるかどうか
        public bool keepCameraAngle; // 自機の動きに合わせて敵の配置のよって角度も保ったままかどうか
        public Vector3 pos;      // 座標
        public Vector3 rot;      // 回転
        public Vector3 posadd;   // 位置ゆらぎ
        public Vector3 rotadd;  // 方向ゆらぎ
        /// <summary>
        /// Defaults give a ground enemy of type 0 at the origin with zero life and no wait. Both
        /// camera flags start true, and name is an empty string rather than null.
        /// </summary>
        public Placedata()
        {
            name = "";
            birthcnt = 0;
            birthtype = 0;
            enemytype = 0;
            movetype = 0;
            attacktype = 0;
            var1 = 0;
            var2 = 0;
            var3 = 0;
            life = 0;
            wait = 0;
            cameraplane = true;
            keepCameraAngle = true;
            pos = Vector3.Zero;
            rot = Vector3.Zero;
            posadd = Vector3.Zero;
            rotadd = Vector3.Zero;
        }
        public Placedata(Placedata p)
        {
            name = p.name;
            birthcnt = p.birthcnt;
            birthtype = p.birthtype;
            enemytype = p.enemytype;
            movetype = p.movetype;
            attacktype = p.attacktype;
            var1 = p.var1;
            var2 = p.var2;
            var3 = p.var3;
            life = p.life;
            wait = p.wait;
            cameraplane = p.cameraplane;
            keepCameraAngle = p.keepCameraAngle;
            pos = p.pos;
            rot = p.rot;
            posadd = p.posadd;
            rotadd = p.rotadd;
        }

        /// <summary>
        /// Sorts placements by birthcnt ascending, so 120, 0, 60 become 0, 60, 120; ties may
        /// reorder under List.Sort. A non-Placedata argument throws on the cast, and null throws on
        /// the field access.
        /// </summary>
        public int CompareTo(object x)
        {
            Placedata y = (Placedata)x;
            return birthcnt.CompareTo(y.birthcnt);
        }
    }

    /// <summary>
    /// 攻撃コマンド１つ分のクラス
    /// </summary>
    public class CommandAttack : IComparable
    {

        public int type;
        public int loop;
        public int loopwait;
        public bool cameraplane; // カメラ移動に合わせて角度を変える
        public int[] param;
        public float[] loopvalue;

        public List<ShotCommand> shotcmd;

        /// <summary>
        /// type, loop and loopwait start at zero and cameraplane at true; param holds seven zeros
        /// and loopvalue five.
        /// </summary>
        public CommandAttack()
        {
            type = 0;
            loop = 0;
            loopwait = 0;
            cameraplane = true;
            param = new int[7];
            loopvalue = new float[5];
            for (int i = 0; i < 5; i++)
            {
                loopvalue[i] = 0;
            }
            shotcmd = new List<ShotCommand>();
        }

        /// <summary>
        /// Both arrays are copied into fixed sizes of seven and five, so a longer source array
        /// makes CopyTo throw. Each ShotCommand is cloned, so the copy's shot list can be edited
        /// without touching c.
        /// </summary>
        public CommandAttack(CommandAttack c)
        {
            type = c.type;
            loop = c.loop;
            loopwait = c.loopwait;
            cameraplane = c.cameraplane;
            param = new int[7];
            loopvalue = new float[5];
            c.param.CopyTo(param, 0);
            c.loopvalue.CopyTo(loopvalue, 0);
            shotcmd = new List<ShotCommand>();
            foreach (ShotCommand sc in c.shotcmd)
            {
                shotcmd.Add(new ShotCommand(sc));
            }
        }

        /// <summary>
        /// Same ordering rule as Commandmove: ascending by param[0], with ties unordered and a
        /// non-CommandAttack argument throwing.
        /// </summary>
        public int CompareTo(object x)
        {
            CommandAttack y = (CommandAttack)x;
            return param[0].CompareTo(y.param[0]);
        }

    }

    /// <summary>
    /// 弾オブジェクトのデータ
    /// </summary>
    public class ShotCommand
    {
        public int pic;
        public int canonindex; // キャノンのモデルのマトリクスを参照して撃つか（-1で無効）
        public int directiontype;   // 0:弾向きを固定  1:弾向きを自機共にセットして利用 2:弾向きを自機と共にセット（y軸に回転しない判定）
        public Vector3 move;
        public Vector3 rot;
        public float accel;         // 速度加速度
        public float speed;         // 初速度
        public float min;           // リミッタ
        public float max;
        public bool movecmdcheck;   // 動作コマンドをつけるかどうか
        public int movetype;    // 移動パターンのタイプ
        public int deadcnt;     // 死亡カウント
        public bool wide;       // ワイド配置にして撃つかどうか
        public int widenum; // ワイド弾の数
        public int wideangle;   // ワイド弾の間の角度
        public float planeangle;     // 平面的に撃つ角度
        public bool isBG;    // 背景か
        public bool isLaser;    // レーザーにするか

        /// <summary>
        /// A default shot starts at speed 20 with limits 10 and 50, no acceleration, and deadcnt
        /// 300. canonindex starts at 0 rather than the -1 its field comment gives for no cannon.
        /// </summary>
        public ShotCommand()
        {
            pic = 0;
            canonindex = 0;
            directiontype = 0;
            move = Vector3.Zero;
            rot = Vector3.Zero;
            accel = 0;
            speed = 20;
            min = 10;
            max = 50;
            movecmdcheck = false;
            movetype = 0;
            deadcnt = 300;
            wide = false;
            widenum = 0;
            wideangle = 0;
            planeangle = 0;
            isBG = false;
            isLaser = false;
        }

        /// <summary>
        /// All fields are value types, so this is a full independent copy.
        /// </summary>
        public ShotCommand(ShotCommand sc)
        {
            pic = sc.pic;
            canonindex = sc.canonindex;
            directiontype = sc.directiontype;
            move = sc.move;
            rot = sc.rot;
            accel = sc.accel;
            speed = sc.speed;
            min = sc.min;
            max = sc.max;
            movecmdcheck = sc.movecmdcheck;
            movetype = sc.movetype;
            deadcnt = sc.deadcnt;
            wide = sc.wide;
            widenum = sc.widenum;
            wideangle = sc.wideangle;
            planeangle = sc.planeangle;
            isBG = sc.isBG;
            isLaser = sc.isLaser;
        }
    }
    /// <summary>
    /// 攻撃データのクラス
    /// </summary>
    public class Attackdata
    {
        public string name;

        public List<CommandAttack> cmd;

        public Attackdata()
        {
            cmd = new List<CommandAttack>();
        }

        /// <summary>
        /// Each command is cloned through CommandAttack's copy constructor, which also clones its
        /// shots, so the whole tree is independent of a.
        /// </summary>
        public Attackdata(Attackdata a)
        {
            name = a.name;
            cmd = new List<CommandAttack>();
            foreach (CommandAttack c in a.cmd)
            {
                cmd.Add(new CommandAttack(c));
            }
        }
    }

    /// <summary>
    /// A node in a menu tree, with its children in menunode. Each node holds four slots each of
    /// pos, rot, scale and alpha for drawing, alongside the cnt, statecnt, moveState and nextState
    /// counters.
    /// </summary>
    public class MenuNode
    {
        // ノードの名前
        public string nodeName;

        // ノードは値を示すかどうか
        public bool isValue;

        // 行動を起こすかどうか
        public bool launch;
        
        // 値
        public int value;

        // 値が取る値の制限
        public int minvalue;

        // 値が取る値の制限
        public int maxvalue;

        // 選択肢欄か
        public bool selection;

        // 選択肢リスト
        public string[] selectionlist;

        // 相対値ノードか
        public bool relative;

        // 設定値の位置
        public float valuePos;

        public int cnt; // 経過フレーム

        public int statecnt; // 移動フレーム

        public int moveState;   // 現在の状態

        public int nextState;   // 次の状態

        // 描画状態
        public Vector3[] pos;   // 座標

        public Vector3[] rot;   // 回転

        public Vector3[] scale; // スケール

        public float[] alpha;   // α

       public int parent; // 親ノード

        // 描画関連
        public int pic; // 使う画像

        public Vector2 picpos;  // 座標

        public Vector2 picsize; // 大きさ

        //オプションメニューの場合に使う変数群
        public int optiontype;  

        public int launchtype;

        public int description;  // メニューの説明文

        public int buttondescription;   // ボタンの役割

        // 子ノード
        public List<MenuNode> menunode;

        /// <summary>
        /// Creates a relative, non-launching node with value 0 in the range 0 to 100 and an empty,
        /// non-null child list. selection stays false and selectionlist stays null until set
        /// elsewhere.
        /// </summary>
        public MenuNode(string name, bool isV)
        {

            // ノードの名前
            nodeName = name;
            // 値かどうか
            isValue = isV;
            // 値の初期化
            value = 0;
            // 行動するかどうか
            launch = false; // デフォルトは行動しない

            // 値が取るべき値
            minvalue = 0;
            maxvalue = 100;

            // 相対値かどうか
            relative = true; // デフォルトは相対値

            // 値の位置
            valuePos = 100;

            // 子ノードを各ノードに作成
            menunode = new List<MenuNode>();

            // 動いている最中かどうか
            cnt = 0;
            statecnt = 0;
            moveState = 2; // メニューはn = 2から始まる
            nextState = 2; // メニューはn = 2から始まる

            // 以下初期設定
            pos = new Vector3[4] { Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero };
            rot = new Vector3[4] { Vector3.Zero, Vector3.Zero, Vector3.Zero, Vector3.Zero };
            scale = new Vector3[4] { Vector3.One, Vector3.One, Vector3.One, Vector3.One };
            // Slots 0 and 1 start fully opaque and slots 2 and 3 fully transparent.
            alpha = new float[4] { 1.0f, 1.0f, 0.0f, 0.0f };


            // 親からみた状態の図なので値は当然、0が入る
            parent = 0;

            pic = 0;

            optiontype = 0;
            launchtype = 0;

            description = 0;
            buttondescription = 0;


            picpos = Vector2.Zero;
            // The picture size defaults to 256 by 256, while picpos starts at zero.
            picsize = new Vector2(256.0f, 256.0f);
        }
        /// <summary>
        /// Leaves every field at its default: nodeName, menunode, selectionlist and the state
        /// arrays are null, and picsize is zero. Code reading these needs the other constructor or
        /// its own setup first.
        /// </summary>
        public MenuNode()
        {
        }
    }

    /// <summary>
    /// This struct holds only a jagged array, so copying the struct copies the reference, and both
    /// copies see the same rows.
    /// </summary>
    public struct DebugMenuData
    {
        public DebugMenuDataUnique[][] dbd;
    }

    /// <summary>
    /// Groups one set of render tuning values: eight tone arrays, bloom, depth of field, character
    /// and background lights, hemisphere colours and fog. As a struct with array fields, a copy
    /// shares those arrays with its source.
    /// </summary>
    public struct DebugMenuDataUnique
    {
        public float[] tonefx;
        public float[] tonefy;
        public float[] tonerx;
        public float[] tonery;
        public float[] tonegx;
        public float[] tonegy;
        public float[] tonebx;
        public float[] toneby;

        // ブルーム関連
        public float gBloomThreshold;
        public float gBlurAmount;
        public float gBloomIntensity;
        public float gBaseIntensity;
        public float gBloomSaturation;
        public float gBaseSaturation;

        // 被写界深度関連
        public float DOFnear;
        public float DOFfocus;
        public float DOFfar;
        public float DOFblurAmount;

        // 光源
        public Lightdata[] chlight; // キャラ用
        public Lightdata[] bglight; //　背景用

        public Colordata chhemi_skycolor;   // キャラ用 
        public Colordata chhemi_groundcolor; 
        public Colordata bghemi_skycolor;   // 背景用
        public Colordata bghemi_groundcolor;
        // 霧関連
        public float dfog_near;
        public float dfog_far;
        public float hfog_near;
        public float hfog_far;
        public float dfog_near2;
        public float dfog_far2;
        public float dfogsphere_near;
        public float dfogsphere_far;
        /// <summary>
        /// Each fog colour has a matching hsv vector below, like the color and hsv pair in
        /// Colordata.
        /// </summary>
        public Vector4 dfogcolor;
        public Vector4 dfogcolor2;
        public Vector4 dfogcolorsphere;
        public Vector4 hfogcolor;
        public Vector4 dfoghsv;
        public Vector4 dfoghsv2;
        public Vector4 dfoghsvsphere;
        public Vector4 hfoghsv;
    }
    /// <summary>
    /// Pairs a colour with its hsv form; both are Vector4 values, so copies are independent.
    /// </summary>
    public struct Colordata
    {
        public Vector4 color;
        public Vector4 hsv;
    }
    /// <summary>
    /// Every field is a value type, so assigning a Lightdata copies it fully; the chlight and
    /// bglight arrays are still shared when their parent struct is copied.
    /// </summary>
    public struct Lightdata
    {
        public Vector3 pos; // 座標
        public Vector4 color;   // 色
        public Vector4 hsv; // hsv
        public float rot;   // 設定する度数
        public float arc;   // 円弧の度合い
    }

    /// <summary>
    /// Holds an array and a list of MenuNode, so a copied Menu refers to the same node objects and
    /// the same list.
    /// </summary>
    public struct Menu
    {
        // アスペクト比
        public float perspectiveratio;
        // 項目間のスペース
        public int vspace, hspace;
        // フォントのカラー
        public Color fontcolor;
        
        // 各メニューノード
        public MenuNode[] UImenu;

        // 親だけの情報
        public List<MenuNode> UImenuparent;
    }

    public struct MotData
    {
		public Vector3[] p;	//位置
		public Vector3[] r;	//向き
    }
    /// <summary>
    /// A value type, so lists of it, as in Commandmove's copy constructor, copy each position and
    /// rotation pair by value.
    /// </summary>
    public struct TransRot
    {
        public Vector3 pos;
        public Vector3 rot;
    }

}
