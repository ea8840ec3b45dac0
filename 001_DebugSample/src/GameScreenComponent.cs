/*
 * Runs the screen layer of the game on top of the shared state in MainGame2. Each frame, Update
 * turns held arrow keys into one-frame repeat pulses and counts down its timers. It also runs the
 * zoom and bounce tweens that move the title layout, and steps MainGame2's phase through developer
 * logo, pre-title, title, how-to-play, in-game pause, game over and the return to the title menu.
 * Draw paints the layer for the current phase into MainGame2.RenderTarget, then scales that target
 * onto the back buffer at the saved window position and size. The two methods share fields such as
 * OverlayTimer, a countdown whose value 1 fires a phase switch, and fadeCounter, which Update sets
 * at game over and Draw counts down. LoadContent allocates arrays both of them index, such as
 * Sparks and galleryTextures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheetRuntime;
using System;
using System.Collections.Generic;

public sealed partial class GameScreenComponent : DrawableGameComponent
{
    #region FIELD

    public GameScreenComponent.ScreenTransition Transition;

    public bool LogoActive;

    public bool ShowHelp;

    public bool FlashOn;

    public bool ReplayRequested;

    public bool ExitRequested;

    public bool SoundMuted;

    public bool DebugOverlay;

    public string StatusMessage;

    public int FrameCount;

    public GameScreenComponent.CursorState Cursor;

    public GameScreenComponent.PointerState Pointer;

    public ObjectKind Camera;

    public int Score;

    public int Lives;

    public int Level;

    public int Combo;

    public bool Flashing;

    public bool Shaking;

    public int TimerA;

    public int TimerB;

    public int TimerC;

    /// <summary>
    /// Segment scores rebuilt at StageTicks 100 in a time attack. Each holds one segment's points,
    /// not a running total, because Update subtracts the earlier segments from the cumulative
    /// values before storing.
    /// </summary>
    private ulong scorePart1;

    private ulong scorePart2;

    private ulong scorePart3;

    private ulong scorePart4;

    /// <summary>
    /// LoadContent points these four and totalScoreChars at one shared array. Update later replaces
    /// each field with its own fresh array, so a change made in place before then would show
    /// through all five.
    /// </summary>
    private char[] scorePartChars1;

    private char[] scorePartChars2;

    private char[] scorePartChars3;

    private char[] scorePartChars4;

    private char[] totalScoreChars;

    public bool AllowInput;

    public bool ShowOverlay;

    public BasicEffect BasicEffectRenderer;

    public bool Ready;

    private int counterA;

    private int counterB;

    public Pipeline.Menu MainMenu;

    public bool MenuClosed;

    public int MenuIndex;

    /// <summary>
    /// LoadContent allocates 50 entries, and Update walks exactly 50 of them, lowering each
    /// positive Id by one per unpaused in-game frame. A new size has to be changed in both places.
    /// </summary>
    public ScreenPoint[] Sparks;

    public ColorFader SpriteLayerA;

    public ColorFader SpriteLayerB;

    public int Cooldown;

    private float angleA;

    private float angleB;

    private int counterC;

    public bool PauseFlag;

    public int HitCount;

    public ulong PackedSeed;

    public int Tick;

    private int counterD;

    private bool flagA;

    private int counterE;

    public bool Active;

    private int counterF;

    private int counterG;

    /// <summary>
    /// Read by Update's title cancel check. Cancel is ignored in menu modes 6, 8, 9, 10 and 12
    /// while any of the four hold flags is set.
    /// </summary>
    public bool HoldUp;

    public bool HoldDown;

    public bool HoldLeft;

    public bool HoldRight;

    public int FadeOutFrames;

    public int FlashFrames;

    public int RowIndex;

    public int ColumnIndex;

    public ulong PackedCounter;

    public int PulseCount;

    public int PulseTimer;

    public int PulseStep;

    public int WaitFrames;

    public bool Blinking;

    public int DigitA;

    public int DigitB;

    public Vector3 StartPosition;

    public Vector3 EndPosition;

    /// <summary>
    /// These are pulses, not counts. Update clears all four at the start of every call and sets one
    /// to 1 only on a frame where that key repeats, so a reader sees 1 for exactly one frame per
    /// repeat.
    /// </summary>
    public int UpPressedFrames;

    public int DownPressedFrames;

    public int RightPressedFrames;

    public int LeftPressedFrames;

    public GameScreenComponent.ScreenPhase Difficulty;

    public GameScreenComponent.MenuChoice Selection;

    /// <summary>
    /// While this is set in the pause menu, Update raises ConfirmTimer on every paused frame. The
    /// next cancel or confirm press only clears both values instead of acting on the selection.
    /// </summary>
    public bool ConfirmPending;

    public int ConfirmTimer;

    public GameScreenComponent.ResultState ResultPanel;

    public GameScreenComponent.StageState StagePanel;

    public bool ScrollingLocked;

    public GameScreenComponent.ReplayState ReplayPanel;

    public GameScreenComponent.ScoreState ScorePanel;

    public GameScreenComponent.RankState RankPanel;

    public int LogoFrame;

    public int LogoStep;

    /// <summary>
    /// Fourteen images that LoadContent fills out of index order. Draw shows the entry at LogoFrame
    /// in menu mode 12 and draws nothing when LogoFrame is 14 or more.
    /// </summary>
    private Texture2D[] galleryTextures;

    /// <summary>
    /// Lowered on every Update, even while paused. Draw shows the information banner while it is
    /// above zero.
    /// </summary>
    public int InfoTimer;

    /// <summary>
    /// The bounce tween flips this between 0 and 5 at its midpoint. While the tween runs, a value
    /// of 7 or more folds to 0 and a negative value folds to 5. The return from game over loads it
    /// from ArenaSelection.
    /// </summary>
    public int ModeIndex;

    public int TitleDelay;

    /// <summary>
    /// Update copies TargetOffset into this field every frame, so TargetOffset is the value to
    /// change. A direct write here lasts only until the next Update.
    /// </summary>
    public float ScrollOffset;

    public bool Scrolling;

    private int counterH;

    /// <summary>
    /// Advanced by every phase block in Update and reset to 0 on each return to the title. It
    /// drives textSize and the pre-title logo fade-in.
    /// </summary>
    public int ScreenTicks;

    /// <summary>
    /// Shared by both methods. Update sets it to 30 or 60 during game over, and Draw lowers it once
    /// per frame while it fades the screen. The value 30 is what Update reads as "switch to the
    /// title now".
    /// </summary>
    private int fadeCounter;

    public int RowOffset;

    public int HeaderOffset;

    private char[] buffer1;

    private char[] buffer2;

    private char[] buffer3;

    private char[] buffer4;

    private char[] buffer5;

    public int PauseCount;

    public bool ReadyFlag;

    private float introFade;

    /// <summary>
    /// Lowered on each unpaused Update. A phase sets it to a fade length and treats the frame on
    /// which it reads 1 as the switch point, so setting it straight to 1 switches in the same
    /// Update.
    /// </summary>
    public int OverlayTimer;

    private Texture2D titleLogoTexture;

    private Texture2D developerLogoTexture;

    public Texture2D BackgroundTexture;

    public Texture2D HowToTexture;

    private Texture2D menuTexture1;

    private Texture2D menuTexture2;

    private Texture2D menuTexture3;

    private Texture2D menuTexture4;

    private Texture2D menuTexture5;

    public Texture2D PanelTexture;

    public Texture2D WindowTexture;

    public Texture2D ArrowTexture;

    public Texture2D ShadowTexture;

    public Texture2D GlowTexture;

    public int ShakeCounter;

    public int SlideTimer;

    public int WaveCounter;

    public Texture2D[] IconTextures;

    private SpriteSheet menuSheet;

    private Texture2D menuSheetTexture;

    /// <summary>
    /// LoadContent fills the first 96 of these 100 slots with a 16-column, 6-row grid at 64-pixel
    /// spacing. The last four stay at the origin.
    /// </summary>
    public Vector2[] GridPositions;

    public string CountdownText;

    /// <summary>
    /// LoadContent fills all 21 slots with 7 columns by 3 rows at 128-pixel spacing, row by row.
    /// Entry 8, for example, is column 1, row 1, at (128, 128).
    /// </summary>
    private Vector2[] tilePositions;

    /// <summary>
    /// Selects the how-to-play page. Draw shows HowToTexture for page 1, and Update folds any value
    /// above 3 back to 0.
    /// </summary>
    private int helpPage;

    public int HoldTimer;

    /// <summary>
    /// Counts down on each unpaused frame. While the audio tick is enabled, a tick plays whenever
    /// the decremented value leaves remainder 19 mod 20; counting down from 100, that is at 99, 79,
    /// 59, 39 and 19.
    /// </summary>
    public int RepeatTimer;

    public float[] AlphaValues;

    public float AlphaStep;

    private bool introPlayed;

    private bool flagB;

    private int counterI;

    private int[] waveHeights;

    /// <summary>
    /// Signed tween clock. A positive value counts down to 0 and a negative one counts up to 0, and
    /// each step recomputes ZoomOffset. The sign picks the mirrored curve and whether the menu ends
    /// hidden or shown.
    /// </summary>
    public int ZoomTimer;

    public int ZoomOffset;

    /// <summary>
    /// Works like ZoomTimer, with 10 degrees per step instead of 9. The halves switch one step
    /// later, at 9 and 8 instead of 10 and 9.
    /// </summary>
    public int BounceTimer;

    public int BounceOffset;

    public int BounceTarget;

    public int BounceStep;

    public bool Scrolled;

    public int ColumnOffset;

    public int MarkerIndex;

    public int MarkerStep;

    public int MarkerCount;

    /// <summary>
    /// The new modifier hides the inherited Enabled property with a plain field. Code that holds
    /// this object as a GameComponent or DrawableGameComponent still reads and writes the base
    /// property, not this field.
    /// </summary>
    public new bool Enabled = true;

    public AnimationSource InputState = new AnimationSource();

    public AnimatedModel AudioState = new AnimatedModel();

    public bool IsVisible = true;

    /// <summary>
    /// Both vertex arrays are sized by MainGame2.MaxVertices when the component is constructed,
    /// before LoadContent runs.
    /// </summary>
    public Vector3[] TopVertices = new Vector3[MainGame2.MaxVertices];

    public Vector3[] BottomVertices = new Vector3[MainGame2.MaxVertices];

    public int Multiplier = 1;

    private int[] slotCounts = new int[4];

    private float cameraDistance = 40f;

    private float fadeStep = 0.1f;

    private float thirdStep = 0.33333334f;

    private Matrix[] transforms = new Matrix[10];

    private Texture2D[] layerTextures = new Texture2D[3];

    public int SparkCount = 10;

    private Vector3 cameraPosition = Vector3.Zero;

    private Vector3 cameraTarget = Vector3.Zero;

    public int Speed = 1;

    public char[] EmptyChars = string.Empty.ToCharArray();

    private Vector2 origin = Vector2.Zero;

    private float scale = 1f;

    public string TitleText = string.Empty;

    public string SubtitleText = string.Empty;

    public string HintText = string.Empty;

    public string FooterText = string.Empty;

    public string CreditText = string.Empty;

    public bool MenuVisible = true;

    public float TargetOffset = 840f;

    public float BaseOffset = 910f;

    private int layout01 = 40;

    private int layout02 = 345;

    private int layout03 = 340;

    private int layout04 = 585;

    private int layout05 = 965;

    private int layout06 = 155;

    private int layout07 = 150;

    private int layout08 = 145;

    private Color layoutColorA = new Color(150, 200, 255);

    private Color layoutColorB = new Color(150, 200, 255);

    private int layout09 = 500;

    private int layout10 = 440;

    private Vector2 layoutPosition = new Vector2(500f, 120f);

    private int layout11 = 330;

    private int layout12 = 270;

    private int layout13 = 600;

    private int layout14 = 300;

    private int layout15 = 200;

    private int layout16 = 200;

    private int layout17 = 800;

    private Color colorA = new Color(100, 100, 255);

    private Color colorB = new Color(200, 100, 255);

    private Color colorC = new Color(100, 100, 255);

    private Color colorD = new Color(255, 170, 170);

    private Color colorE = new Color(255, 155, 100);

    private Color colorF = new Color(100, 255, 200);

    private Color colorG = new Color(50, 200, 255);

    /// <summary>
    /// These starting values last only until the first Update without a session shake. That Update
    /// sets white text plus new accent and dim colours, while frames with a shake keep whatever was
    /// there.
    /// </summary>
    public Color TextColor = new Color(100, 100, 255);

    public Color AccentColor = new Color(100, 100, 255);

    public Color DimColor = new Color(100, 100, 255);

    /// <summary>
    /// Draw multiplies this by 1.5 for the logo caption and the saving banner, giving (1.95, 2.25).
    /// </summary>
    private Vector2 defaultTextScale = new Vector2(1.3f, 1.5f);

    private Vector2 smallTextScale = new Vector2(0.9f, 1.3f);

    private Vector2 largeTextScale = new Vector2(1.5f, 2.6f);

    private Vector2 wideTextScale = new Vector2(0.8f, 2f);

    private Vector2 tinyTextScale = new Vector2(0.5f, 1.3f);

    /// <summary>
    /// Recomputed on every Update from ScreenTicks. Draw adds 8 for the pause title and 14 for the
    /// challenge clear score.
    /// </summary>
    private int textSize = 24;

    private int textSizeB = 25;

    /// <summary>
    /// A random offset of up to 30 pixels on each axis while the session shake runs and the game is
    /// unpaused; zero otherwise.
    /// </summary>
    public Vector2 ShakeVector = Vector2.Zero;

    private char[] text001 = StringResolver.DecodeString(1182625560).ToCharArray();

    private char[] text002 = StringResolver.DecodeString(1182625571).ToCharArray();

    private char[] text003 = StringResolver.DecodeString(1182625580).ToCharArray();

    private char[] text004 = StringResolver.DecodeString(1182625591).ToCharArray();

    private char[] text005 = StringResolver.DecodeString(1182625598).ToCharArray();

    private char[] text006 = StringResolver.DecodeString(1182625609).ToCharArray();

    private char[] text007 = StringResolver.DecodeString(1182625616).ToCharArray();

    private char[] text008 = StringResolver.DecodeString(1182625635).ToCharArray();

    private char[] text009 = StringResolver.DecodeString(1182625657).ToCharArray();

    private char[] text010 = StringResolver.DecodeString(1182625679).ToCharArray();

    private char[] text011 = StringResolver.DecodeString(1182625701).ToCharArray();

    private char[] text012 = StringResolver.DecodeString(1182625723).ToCharArray();

    private char[] text013 = StringResolver.DecodeString(1182625745).ToCharArray();

    private char[] text014 = StringResolver.DecodeString(1182625769).ToCharArray();

    private char[] text015 = StringResolver.DecodeString(1182625020).ToCharArray();

    private char[] text016 = StringResolver.DecodeString(1182625791).ToCharArray();

    private char[] text017 = StringResolver.DecodeString(1182623758).ToCharArray();

    private char[] text018 = StringResolver.DecodeString(1182623781).ToCharArray();

    private char[] text019 = StringResolver.DecodeString(1182623797).ToCharArray();

    private char[] text020 = StringResolver.DecodeString(1182623813).ToCharArray();

    private char[] text021 = StringResolver.DecodeString(1182623832).ToCharArray();

    private char[] text022 = StringResolver.DecodeString(1182623851).ToCharArray();

    private char[] text023 = StringResolver.DecodeString(1182625543).ToCharArray();

    private char[] text024 = StringResolver.DecodeString(1182625550).ToCharArray();

    private char[] text025 = StringResolver.DecodeString(1182623865).ToCharArray();

    /// <summary>
    /// Drawn 40 pixels lower per step of Selection, so the cursor row follows the integer value of
    /// the MenuChoice enum.
    /// </summary>
    private char[] pauseCursorText = StringResolver.DecodeString(1182624957).ToCharArray();

    private char[] text026 = StringResolver.DecodeString(1182623886).ToCharArray();

    private char[] text027 = StringResolver.DecodeString(1182623905).ToCharArray();

    private char[] text028 = StringResolver.DecodeString(1182623925).ToCharArray();

    private char[] text029 = StringResolver.DecodeString(1182623944).ToCharArray();

    private char[] text030 = StringResolver.DecodeString(1182623965).ToCharArray();

    private char[] text031 = StringResolver.DecodeString(1182623991).ToCharArray();

    private char[] text032 = StringResolver.DecodeString(1182624005).ToCharArray();

    private char[] text033 = StringResolver.DecodeString(1182624019).ToCharArray();

    private char[] text034 = StringResolver.DecodeString(1182624033).ToCharArray();

    private char[] text035 = StringResolver.DecodeString(1182624047).ToCharArray();

    private char[] text036 = StringResolver.DecodeString(1182624063).ToCharArray();

    private char[] text037 = StringResolver.DecodeString(1182624077).ToCharArray();

    private char[] text038 = StringResolver.DecodeString(1182624093).ToCharArray();

    private char[] text039 = StringResolver.DecodeString(1182624112).ToCharArray();

    private char[] text040 = StringResolver.DecodeString(1182624126).ToCharArray();

    private char[] text041 = StringResolver.DecodeString(1182624141).ToCharArray();

    private char[] text042 = StringResolver.DecodeString(1182624155).ToCharArray();

    private char[] text043 = StringResolver.DecodeString(1182624169).ToCharArray();

    private char[] text044 = StringResolver.DecodeString(1182624178).ToCharArray();

    private char[] text045 = StringResolver.DecodeString(1182625516).ToCharArray();

    private char[] text046 = StringResolver.DecodeString(1182623905).ToCharArray();

    private char[] text047 = StringResolver.DecodeString(1182624202).ToCharArray();

    private char[] text048 = StringResolver.DecodeString(1182624225).ToCharArray();

    private char[] text049 = StringResolver.DecodeString(1182624238).ToCharArray();

    private char[] text050 = StringResolver.DecodeString(1182624957).ToCharArray();

    private char[] text051 = StringResolver.DecodeString(1182625028).ToCharArray();

    private char[] text052 = StringResolver.DecodeString(1182624254).ToCharArray();

    private char[] text053 = StringResolver.DecodeString(1182624262).ToCharArray();

    /// <summary>
    /// Drawn after whichever of the five speed labels below matches ReplaySpeed 0 to 4.
    /// </summary>
    private char[] replaySpeedSuffix = StringResolver.DecodeString(1182624270).ToCharArray();

    private char[] replaySpeedText0 = StringResolver.DecodeString(1182624285).ToCharArray();

    private char[] replaySpeedText1 = StringResolver.DecodeString(1182624292).ToCharArray();

    private char[] replaySpeedText2 = StringResolver.DecodeString(1182624303).ToCharArray();

    private char[] replaySpeedText3 = StringResolver.DecodeString(1182624310).ToCharArray();

    private char[] replaySpeedText4 = StringResolver.DecodeString(1182624321).ToCharArray();

    private char[] text054 = StringResolver.DecodeString(1182624331).ToCharArray();

    private char[] text055 = StringResolver.DecodeString(1182624359).ToCharArray();

    private char[] text056 = StringResolver.DecodeString(1182624372).ToCharArray();

    private char[] text057 = StringResolver.DecodeString(1182624394).ToCharArray();

    private char[] text058 = StringResolver.DecodeString(1182624413).ToCharArray();

    private char[] text059 = StringResolver.DecodeString(1182624429).ToCharArray();

    private char[] text060 = StringResolver.DecodeString(1182624454).ToCharArray();

    private char[] text061 = StringResolver.DecodeString(1182624477).ToCharArray();

    private char[] text062 = StringResolver.DecodeString(1182624503).ToCharArray();

    private char[] text063 = StringResolver.DecodeString(1182624533).ToCharArray();

    private char[] text064 = StringResolver.DecodeString(1182624556).ToCharArray();

    private char[] text065 = StringResolver.DecodeString(1182624577).ToCharArray();

    private char[] text066 = StringResolver.DecodeString(1182624607).ToCharArray();

    private char[] text067 = StringResolver.DecodeString(1182624629).ToCharArray();

    private char[] text068 = StringResolver.DecodeString(1182624652).ToCharArray();

    private char[] text069 = StringResolver.DecodeString(1182624672).ToCharArray();

    private char[] text070 = StringResolver.DecodeString(1182624694).ToCharArray();

    private char[] text071 = StringResolver.DecodeString(1182624707).ToCharArray();

    private char[] text072 = StringResolver.DecodeString(1182624715).ToCharArray();

    private char[] text073 = StringResolver.DecodeString(1182624728).ToCharArray();

    private char[] text074 = StringResolver.DecodeString(1182624742).ToCharArray();

    private char[] text075 = StringResolver.DecodeString(1182622723).ToCharArray();

    private char[] text076 = StringResolver.DecodeString(1182622753).ToCharArray();

    private char[] text077 = StringResolver.DecodeString(1182622766).ToCharArray();

    private char[] text078 = StringResolver.DecodeString(1182622783).ToCharArray();

    private char[] text079 = StringResolver.DecodeString(1182622796).ToCharArray();

    private char[] text080 = StringResolver.DecodeString(1182622819).ToCharArray();

    private char[] text081 = StringResolver.DecodeString(1182622834).ToCharArray();

    private char[] text082 = StringResolver.DecodeString(1182624077).ToCharArray();

    private char[] text083 = StringResolver.DecodeString(1182622852).ToCharArray();

    private char[] text084 = StringResolver.DecodeString(1182622874).ToCharArray();

    private char[] text085 = StringResolver.DecodeString(1182622901).ToCharArray();

    private char[] text086 = StringResolver.DecodeString(1182622922).ToCharArray();

    private char[] text087 = StringResolver.DecodeString(1182622941).ToCharArray();

    private char[] text088 = StringResolver.DecodeString(1182622957).ToCharArray();

    private char[] text089 = StringResolver.DecodeString(1182622984).ToCharArray();

    private char[] text090 = StringResolver.DecodeString(1182623008).ToCharArray();

    private char[] text091 = StringResolver.DecodeString(1182623020).ToCharArray();

    private char[] text092 = StringResolver.DecodeString(1182623039).ToCharArray();

    private char[] text093 = StringResolver.DecodeString(1182623048).ToCharArray();

    private char[] text094 = StringResolver.DecodeString(1182623061).ToCharArray();

    private char[] text095 = StringResolver.DecodeString(1182623073).ToCharArray();

    private char[] text096 = StringResolver.DecodeString(1182623085).ToCharArray();

    private char[] text097 = StringResolver.DecodeString(1182623097).ToCharArray();

    private char[] text098 = StringResolver.DecodeString(1182623109).ToCharArray();

    private char[] text099 = StringResolver.DecodeString(1182623127).ToCharArray();

    private char[] text100 = StringResolver.DecodeString(1182623142).ToCharArray();

    private char[] text101 = StringResolver.DecodeString(1182623155).ToCharArray();

    private char[] text102 = StringResolver.DecodeString(1182623167).ToCharArray();

    private char[] text103 = StringResolver.DecodeString(1182623187).ToCharArray();

    private char[] text104 = StringResolver.DecodeString(1182623203).ToCharArray();

    private char[] text105 = StringResolver.DecodeString(1182625145).ToCharArray();

    private char[] text106 = StringResolver.DecodeString(1182623219).ToCharArray();

    private char[] text107 = StringResolver.DecodeString(1182623230).ToCharArray();

    private char[] text108 = StringResolver.DecodeString(1182623244).ToCharArray();

    /// <summary>
    /// The non-challenge pause menu draws the title, resume and quit labels. The challenge layout
    /// draws resume, retry, help and return-to-title rows instead, 40 pixels apart.
    /// </summary>
    private char[] pauseTitleText = StringResolver.DecodeString(1182623257).ToCharArray();

    private char[] pauseResumeText = StringResolver.DecodeString(1182623271).ToCharArray();

    private char[] pauseQuitText = StringResolver.DecodeString(1182623282).ToCharArray();

    private char[] pauseHelpText = StringResolver.DecodeString(1182623302).ToCharArray();

    private char[] pauseTitleReturnText = StringResolver.DecodeString(1182623315).ToCharArray();

    private char[] pauseRetryText = StringResolver.DecodeString(1182623334).ToCharArray();

    private char[] text109 = StringResolver.DecodeString(1182623346).ToCharArray();

    private char[] text110 = StringResolver.DecodeString(1182623367).ToCharArray();

    private char[] text111 = StringResolver.DecodeString(1182623380).ToCharArray();

    /// <summary>
    /// Shown over a dark strip whenever GameConfig.selectedSlot is above zero.
    /// </summary>
    private char[] savingText = StringResolver.DecodeString(1182623399).ToCharArray();

    private char[] infoText = StringResolver.DecodeString(1182623419).ToCharArray();

    private char[] text112 = StringResolver.DecodeString(1182623501).ToCharArray();

    private char[] text113 = StringResolver.DecodeString(1182623563).ToCharArray();

    private char[] text114 = StringResolver.DecodeString(1182623586).ToCharArray();

    private char[] text115 = StringResolver.DecodeString(1182623597).ToCharArray();

    private char[] text116 = StringResolver.DecodeString(1182623608).ToCharArray();

    private char[] text117 = StringResolver.DecodeString(1182625132).ToCharArray();

    private char[] text118 = StringResolver.DecodeString(1182623620).ToCharArray();

    private char[] text119 = StringResolver.DecodeString(1182623643).ToCharArray();

    private char[] text120 = StringResolver.DecodeString(1182623669).ToCharArray();

    private char[] text121 = StringResolver.DecodeString(1182623689).ToCharArray();

    private char[] text122 = StringResolver.DecodeString(1182623700).ToCharArray();

    private char[] text123 = StringResolver.DecodeString(1182623715).ToCharArray();

    private char[] text124 = StringResolver.DecodeString(1182625009).ToCharArray();

    private char[] text125 = StringResolver.DecodeString(1182623724).ToCharArray();

    private char[] text126 = StringResolver.DecodeString(1182623740).ToCharArray();

    private char[] text127 = StringResolver.DecodeString(1182621708).ToCharArray();

    private char[] text128 = StringResolver.DecodeString(1182621720).ToCharArray();

    private char[] text129 = StringResolver.DecodeString(1182621735).ToCharArray();

    private char[] text130 = StringResolver.DecodeString(1182621749).ToCharArray();

    private char[] text131 = StringResolver.DecodeString(1182621762).ToCharArray();

    private char[] text132 = StringResolver.DecodeString(1182621774).ToCharArray();

    private char[] text133 = StringResolver.DecodeString(1182621784).ToCharArray();

    private char[] text134 = StringResolver.DecodeString(1182621801).ToCharArray();

    /// <summary>
    /// Drawn on black during the first five FrameTicks of the developer logo phase, before the
    /// white logo screen replaces it.
    /// </summary>
    public char[] LogoCaption = StringResolver.DecodeString(1182621821).ToCharArray();

    private char[] text135 = StringResolver.DecodeString(1182621840).ToCharArray();

    private char[] text136 = StringResolver.DecodeString(1182621866).ToCharArray();

    private char[] text137 = StringResolver.DecodeString(1182621892).ToCharArray();

    private char[] text138 = StringResolver.DecodeString(1182621918).ToCharArray();

    private char[] text139 = StringResolver.DecodeString(1182621944).ToCharArray();

    private char[] text140 = StringResolver.DecodeString(1182621970).ToCharArray();

    private char[] text141 = StringResolver.DecodeString(1182621996).ToCharArray();

    private char[] text142 = StringResolver.DecodeString(1182622022).ToCharArray();

    private char[] text143 = StringResolver.DecodeString(1182622048).ToCharArray();

    private char[] text144 = StringResolver.DecodeString(1182622074).ToCharArray();

    private char[] text145 = StringResolver.DecodeString(1182622100).ToCharArray();

    public List<string> MessageList = new List<string>();

    public List<char[]> MessageCharLists = new List<char[]>();

    public Vector2 ShadowOffset = new Vector2(0f, 50f);

    #endregion

    #region CONSTRUCTOR

    /// <summary>
    /// Rejects a null game with ArgumentNullException. The check runs in the body, so base(game)
    /// has already been called with the argument when it throws.
    /// </summary>
    public GameScreenComponent(Game game) : base(game)
    {
        if (game == null)
        {
            throw new ArgumentNullException(StringResolver.DecodeString(1182622108));
        }
    }

    #endregion

    #region UPDATE

    /// <summary>
    /// Runs once per frame. It first builds the input pulses and ticks the timers and tweens, then
    /// runs the block for the current phase. The game-over block can switch to the title and return
    /// early, which skips the replay menu, the in-game countdowns and the effects update for that
    /// frame.
    /// </summary>
    public override void Update(GameTime gameTime)
    {
        // Auto-repeat rule: a key fires on its press frame, then from its 20th held frame on every
        // frame whose held count is a multiple of the interval. Vertical keys use interval 4, so
        // they fire at 20, 24, 28 and so on.
        int repeatDelay = 20;

        int verticalRepeatInterval = 4;

        int horizontalRepeatInterval = 1;

        if (MainGame2.MenuMode == 13)
        {
            horizontalRepeatInterval = 4;
        }

        // Clearing first means a released key, or one between repeat frames, reads 0 this frame
        // instead of keeping last frame's pulse.
        this.UpPressedFrames = 0;

        this.DownPressedFrames = 0;

        this.LeftPressedFrames = 0;

        this.RightPressedFrames = 0;

        if (MainGame2.KeyUp.HeldFrames > 0)
        {
            if (MainGame2.KeyUp.JustPressed || (MainGame2.KeyUp.HeldFrames >= repeatDelay && MainGame2.KeyUp.HeldFrames % verticalRepeatInterval == 0))
            {
                this.UpPressedFrames = 1;
            }
        }

        if (MainGame2.KeyDown.HeldFrames > 0)
        {
            if (MainGame2.KeyDown.JustPressed || (MainGame2.KeyDown.HeldFrames >= repeatDelay && MainGame2.KeyDown.HeldFrames % verticalRepeatInterval == 0))
            {
                this.DownPressedFrames = 1;
            }
        }

        if (MainGame2.MenuMode == 7 || MainGame2.MenuMode == 14)
        {
            horizontalRepeatInterval = 4;
        }

        if (MainGame2.KeyLeft.HeldFrames > 0)
        {
            // Left and right repeat by horizontalRepeatInterval. By default they fire every frame after 20 held
            // frames, and every 4th frame in menu modes 7, 13 and 14. Both mode checks that set
            // set the interval run before this point, where it is first read.
            if (MainGame2.KeyLeft.JustPressed || (MainGame2.KeyLeft.HeldFrames >= repeatDelay && MainGame2.KeyLeft.HeldFrames % horizontalRepeatInterval == 0))
            {
                this.LeftPressedFrames = 1;
            }
        }

        if (MainGame2.KeyRight.HeldFrames > 0)
        {
            if (MainGame2.KeyRight.JustPressed || (MainGame2.KeyRight.HeldFrames >= repeatDelay && MainGame2.KeyRight.HeldFrames % horizontalRepeatInterval == 0))
            {
                this.RightPressedFrames = 1;
            }
        }

        // OverlayTimer stops while paused, so a phase fade keyed to it waits out the pause, while
        // InfoTimer below keeps counting.
        if (!MainGame2.IsPaused && this.OverlayTimer > 0)
        {
            this.OverlayTimer--;
        }

        if (this.InfoTimer > 0)
        {
            this.InfoTimer--;
        }

        if (!MainGame2.IsPaused && this.ShakeCounter > 0)
        {
            this.ShakeCounter--;
        }

        // Counts every Update call, paused or not. Draw reads it for the ten-frame fade-in of the
        // gallery image.
        this.Tick++;

        // Each half of the tween first puts a step index into ZoomOffset and then overwrites it
        // with a sine curve of 9 degrees per step. The cast truncates toward zero.
        if (this.ZoomTimer != 0)
        {
            if (this.ZoomTimer > 0)
            {
                this.ZoomTimer--;

                if (this.ZoomTimer >= 10)
                {
                    this.ZoomOffset = this.ZoomTimer - 10;

                    // Counting down from 20, timer 15 gives index 5 and (int)(sin 45° × 10 − 10) =
                    // −2. Timer 10 gives index 0 and −10, the low point.
                    this.ZoomOffset = (int)(Math.Sin((double)MathHelper.ToRadians(this.ZoomOffset * 9)) * 10.0 - 10.0);
                }
                else
                {
                    this.ZoomOffset = this.ZoomTimer * -1 + 10;

                    // The second half comes back from the other side. Timer 9 gives index 1 and
                    // (int)(10 − sin 9° × 10) = 8, and timer 0 gives index 10 and 0, so the offset
                    // jumps from −10 to about +8 at the switch and then settles at 0.
                    this.ZoomOffset = (int)(10.0 - Math.Sin((double)MathHelper.ToRadians(this.ZoomOffset * 9)) * 10.0);

                    this.MenuVisible = false;

                    if (this.ZoomTimer == 9)
                    {
                        // This runs on exactly one frame, the first of the second half, so the
                        // title offset is fetched once. The copy into ScrollOffset later in this
                        // same Update applies it.
                        this.TargetOffset = MainGame2.GetTitleOffset();
                    }
                }

                this.TitleDelay = 2;
            }
            else
            {
                // A negative timer runs the same curve with the signs flipped: −10 reaches +10, −9
                // gives −8, and 0 gives 0. In this half the menu is shown and TargetOffset is
                // reset to BaseOffset on every frame, not just once.
                this.ZoomTimer++;

                if (this.ZoomTimer <= -10)
                {
                    this.ZoomOffset = this.ZoomTimer * -1 - 10;

                    this.ZoomOffset = (int)(10.0 - Math.Sin((double)MathHelper.ToRadians(this.ZoomOffset * 9)) * 10.0);
                }
                else
                {
                    this.ZoomOffset = this.ZoomTimer + 10;

                    this.ZoomOffset = (int)(-10.0 + Math.Sin((double)MathHelper.ToRadians(this.ZoomOffset * 9)) * 10.0);

                    this.MenuVisible = true;

                    this.TargetOffset = this.BaseOffset;

                    this.TitleDelay = 2;
                }
            }
        }

        if (this.BounceTimer != 0)
        {
            if (this.BounceTimer > 0)
            {
                this.BounceTimer--;

                if (this.BounceTimer >= 9)
                {
                    this.BounceOffset = this.BounceTimer - 10;

                    // Timer 9 gives index −1 and (int)(sin(−10°) × 10 − 10) = −11. On the next
                    // frame, timer 8 switches halves with index 2 and (int)(10 − sin 20° × 10) =
                    // 6, and timer 0 ends at index 10 and 0.
                    this.BounceOffset = (int)(Math.Sin((double)MathHelper.ToRadians(this.BounceOffset * 10)) * 10.0 - 10.0);
                }
                else
                {
                    this.BounceOffset = this.BounceTimer * -1 + 10;

                    this.BounceOffset = (int)(10.0 - Math.Sin((double)MathHelper.ToRadians(this.BounceOffset * 10)) * 10.0);

                    // On the first frame of the second half, the tween resets TargetOffset and
                    // swaps ModeIndex between 5 and 0. Any other ModeIndex value is left unchanged
                    // here.
                    if (this.BounceTimer == 8)
                    {
                        this.TargetOffset = this.BaseOffset;

                        this.TitleDelay = 2;

                        if (this.ModeIndex == 5)
                        {
                            this.ModeIndex = 0;
                        }
                        else if (this.ModeIndex == 0)
                        {
                            this.ModeIndex = 5;
                        }
                    }
                }
            }
            else
            {
                this.BounceTimer++;

                if (this.BounceTimer <= -9)
                {
                    this.BounceOffset = this.BounceTimer * -1 - 10;

                    this.BounceOffset = (int)(10.0 - Math.Sin((double)MathHelper.ToRadians(this.BounceOffset * 10)) * 10.0);
                }
                else
                {
                    this.BounceOffset = this.BounceTimer + 10;

                    this.BounceOffset = (int)(-10.0 + Math.Sin((double)MathHelper.ToRadians(this.BounceOffset * 10)) * 10.0);

                    if (this.BounceTimer == -8)
                    {
                        this.TargetOffset = this.BaseOffset;

                        this.TitleDelay = 2;

                        if (this.ModeIndex == 5)
                        {
                            this.ModeIndex = 0;
                        }
                        else if (this.ModeIndex == 0)
                        {
                            this.ModeIndex = 5;
                        }
                    }
                }
            }

            // This fold runs on every frame while the bounce is active, not only at the switch, so
            // an out-of-range ModeIndex set elsewhere is corrected during the tween.
            if (this.ModeIndex >= 7)
            {
                this.ModeIndex = 0;
            }

            if (this.ModeIndex < 0)
            {
                this.ModeIndex = 5;
            }
        }

        // ScreenTicks 0 gives 44 and 10 gives 24, shrinking by 2 per tick. From tick 11 the size
        // holds at 22, so there is a final step from 24 down to 22.
        if (this.ScreenTicks <= 10)
        {
            this.textSize = 44 - this.ScreenTicks * 2;
        }
        else
        {
            this.textSize = 22;
        }

        // The colour reset sits only in the no-shake branch, so during a shake the text colours
        // keep their last values while the offset jitters.
        if (MainGame2.Session.ShakeFrames > 0 && !MainGame2.IsPaused)
        {
            this.ShakeVector.X = MainGame2.RandomSigned() * 30f;

            this.ShakeVector.Y = MainGame2.RandomSigned() * 30f;
        }
        else
        {
            this.ShakeVector.X = 0f;

            this.ShakeVector.Y = 0f;

            this.TextColor = Color.White;

            this.AccentColor = new Color(50, 255, 200);

            this.DimColor = new Color(0, 190, 100);
        }

        // ScrollOffset is copied after both tweens, so a TargetOffset they change reaches
        // ScrollOffset on the same frame. Later writes in this Update, such as the one in game
        // over, apply on the next frame.
        this.ScrollOffset = this.TargetOffset;

        if (this.HoldTimer > 0 && !MainGame2.IsPaused)
        {
            this.HoldTimer--;
        }

        if (this.RepeatTimer > 0 && !MainGame2.IsPaused)
        {
            this.RepeatTimer--;

            if (this.RepeatTimer % 20 == 19 && MainGame2.Audio.TickEnabled)
            {
                MainGame2.Audio.PlayTick();
            }
        }

        if (this.Cooldown > 0 && !MainGame2.IsPaused)
        {
            this.Cooldown--;
        }

        this.UpdateOverlay();

        // The title menu's own update runs only while the logo flag is set, the phase is TITLE,
        // nothing is loading and no window effect is playing. It runs before the title block
        // below.
        if (this.LogoActive && MainGame2.CurrentPhase == GameScene.TITLE && !MainGame2.IsLoading && MainGame2.WindowEffectFrames == 0)
        {
            this.UpdateTitleMenu();
        }

        // Unless SKIPLOGO is set without ForceLogo, the logo holds until PhaseTicks 180, or until
        // a debug key press after tick 10, and then starts a fade to white. The switch fires when
        // OverlayTimer reaches 1: 49 unpaused frames later for the 50-frame fade, 29 for the
        // 30-frame one.
        if (MainGame2.CurrentPhase == GameScene.DEVLOGO && this.LogoActive)
        {
            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            if (!MainGame2.GameConfig.config.SKIPLOGO || MainGame2.ForceLogo)
            {
                // The OverlayTimer == 0 test keeps a second press, or reaching tick 180, from
                // restarting a fade that is already running.
                if (MainGame2.DebugMode && MainGame2.Input.AnyPressed() && MainGame2.PhaseTicks > 10 && this.OverlayTimer == 0)
                {
                    this.OverlayTimer = 30;

                    MainGame2.ScreenComponent.SpriteLayerA.StartFade(Color.Transparent, Color.White, 30, false);
                }

                if (MainGame2.PhaseTicks == 180 && this.OverlayTimer == 0)
                {
                    MainGame2.ScreenComponent.SpriteLayerA.StartFade(Color.Transparent, Color.White, 50, false);

                    this.OverlayTimer = 50;
                }
            }
            else
            {
                // Skipping puts OverlayTimer straight at 1, so the check below switches to the
                // pre-title phase in this same Update.
                this.OverlayTimer = 1;

                MainGame2.SkipLogo();
            }

            if (this.OverlayTimer == 1)
            {
                // The switch loads the title and points StageRenderer at stage 0 with two layers.
                // It starts title music if music is enabled and sets Input.IgnoreUntilRelease
                // before the title first reads input.
                MainGame2.ChangePhase(GameScene.PRETITLE);

                MainGame2.PhaseTicks = 0;

                MainGame2.FrameTicks = 0;

                this.OverlayTimer = 0;

                MainGame2.LoadTitle();

                MainGame2.CurrentStage = LevelId.TITLE;

                MainGame2.StageRenderer.Setup(0, 0);

                MainGame2.StageRenderer.LayerCount = 2;

                if (MainGame2.Audio.MusicEnabled)
                {
                    MainGame2.Audio.PlayTitleBgm();
                }

                MainGame2.Input.IgnoreUntilRelease = true;
            }
        }

        if (MainGame2.CurrentPhase == GameScene.PRETITLE)
        {
            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            // PhaseTicks was reset to 0 at the switch, so this fires on the first pre-title frame
            // and fades the white cover out over 120 frames.
            if (MainGame2.PhaseTicks <= 1)
            {
                MainGame2.ScreenComponent.SpriteLayerA.StartFade(Color.White, Color.Transparent, 120, false);
            }
        }

        if (MainGame2.CurrentPhase == GameScene.TITLE)
        {
            #region TITLE

            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            // Restarts the title track whenever it has stopped, as long as music is enabled.
            if (MainGame2.Audio.CurrentBgm.IsStopped && MainGame2.Audio.MusicEnabled)
            {
                MainGame2.Audio.PlayTitleBgm();
            }

            if (!MainGame2.MusicMuted && MainGame2.PhaseTicks > 10 && this.OverlayTimer == 0)
            {
                MainGame2.Audio.UpdateVolume();
            }

            // In menu modes 6, 8, 9, 10 and 12, cancel closes the menu through OpenMenu(-1) and
            // ResetMenu. Mode 10 also sets a GameConfig flag before closing.
            if (MainGame2.MenuMode == 8 || MainGame2.MenuMode == 6 || MainGame2.MenuMode == 9 || MainGame2.MenuMode == 10 || MainGame2.MenuMode == 12)
            {
                if (MainGame2.Input.CancelPressed() && !this.HoldUp && !this.HoldDown && !this.HoldLeft && !this.HoldRight)
                {
                    if (MainGame2.MenuMode == 10)
                    {
                        MainGame2.GameConfig.isTwitterReady = true;
                    }

                    MainGame2.OpenMenu(-1);

                    MainGame2.ScreenComponent.ResetMenu();

                    MainGame2.Audio.PlaySelect();
                }
            }

            // OverlayTimer reaching 1 here starts play. REACTOR starts at SECTOR2_1 and CHALLENGE
            // uses the TITLE stage id, while any other arena keeps the current stage value.
            if (this.OverlayTimer == 1)
            {
                MainGame2.ChangePhase(GameScene.INGAME);

                MainGame2.PhaseTicks = 0;

                switch (MainGame2.ArenaSelection)
                {
                    case StageGroup.REACTOR:

                        MainGame2.CurrentStage = LevelId.SECTOR2_1;

                        break;

                    case StageGroup.CHALLENGE:

                        MainGame2.CurrentStage = LevelId.TITLE;

                        break;
                }

                MainGame2.StartStage();

                MainGame2.ResetPlayer();

                MainGame2.StageRenderer.LayerCount = 22;

                // The challenge arena skips the stage renderer setup and stops the current track
                // instead of starting stage music.
                if (MainGame2.ArenaSelection != StageGroup.CHALLENGE)
                {
                    MainGame2.StageRenderer.Setup(0, (int)MainGame2.CurrentStage);
                }

                if (MainGame2.ArenaSelection != StageGroup.CHALLENGE)
                {
                    MainGame2.Audio.PlayStageBgm();
                }
                else
                {
                    MainGame2.Audio.CurrentBgm.Stop(AudioStopOptions.AsAuthored);
                }
            }

            // No submenu update runs during the first 10 ticks after PhaseTicks is reset. Each
            // submenu is picked by its own menu mode.
            if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 14)
            {
                this.UpdateChallengeSelect();
            }

            if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 7)
            {
                this.UpdateOptions();
            }

            if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 10)
            {
                this.UpdateRanking();
            }

            if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 11)
            {
                this.UpdateCredits();
            }

            if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 12)
            {
                this.UpdateGallery();
            }

            if (MainGame2.PhaseTicks > 10 && MainGame2.MenuMode == 13)
            {
                this.UpdateSettings();
            }

            #endregion
        }

        if (MainGame2.CurrentPhase == GameScene.HOWTOPLAY)
        {
            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            if (MainGame2.PhaseTicks > 10)
            {
                if (MainGame2.Input.CancelPressed())
                {
                    // Returning from how-to-play sets PhaseTicks to 100, so the title's tick-10
                    // gates are already open on the first title frame.
                    MainGame2.ChangePhase(GameScene.TITLE);

                    MainGame2.PhaseTicks = 100;

                    this.ScreenTicks = 0;

                    MainGame2.Audio.PlaySelect();
                }

                if (this.helpPage > 3)
                {
                    this.helpPage = 0;
                }
            }
        }

        if (MainGame2.CurrentPhase == GameScene.OPTION)
        {
            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            MainGame2.Input.CancelPressed();
        }

        // Runs once per time-attack stage, at StageTicks 100. The Count > 50 test keeps indexes 21
        // to 42 in range.
        if (MainGame2.Session.IsTimeAttack && MainGame2.StageTicks == 100 && MainGame2.GameConfig.scoreValues.Count > 50)
        {
            if (MainGame2.IsReplay)
            {
                // Each stored total is split across two values: the high one counts hundreds of
                // millions and the low one holds the rest. Values 3 and 45 give 300,000,045.
                this.scorePart1 = MainGame2.GameConfig.scoreValues[21] * 100000000ul;

                this.scorePart1 += MainGame2.GameConfig.scoreValues[22];

                this.scorePartChars1 = this.scorePart1.ToString().ToCharArray();

                this.scorePart2 = MainGame2.GameConfig.scoreValues[31] * 100000000ul;

                this.scorePart2 += MainGame2.GameConfig.scoreValues[32];

                // The stored totals are cumulative, so each segment subtracts the segments before
                // it. Part 3 is its total minus parts 1 and 2.
                this.scorePart2 -= this.scorePart1;

                this.scorePartChars2 = this.scorePart2.ToString().ToCharArray();

                this.scorePart3 = MainGame2.GameConfig.scoreValues[41] * 100000000ul;

                this.scorePart3 += MainGame2.GameConfig.scoreValues[42];

                this.scorePart3 -= this.scorePart1;

                this.scorePart3 -= this.scorePart2;

                this.scorePartChars3 = this.scorePart3.ToString().ToCharArray();

                // Part 4 is whatever remains of the session total after the first three segments.
                this.scorePart4 = MainGame2.Session.TotalScore - this.scorePart1 - this.scorePart2 - this.scorePart3;

                this.scorePartChars4 = this.scorePart4.ToString().ToCharArray();
            }
            else
            {
                // Outside a replay, the segments are the differences between consecutive
                // SplitScore totals. For example, SplitScore1 = 500 and SplitScore2 = 1200 give
                // segment 2 = 700.
                this.scorePart1 = MainGame2.SplitScore1;

                this.scorePartChars1 = this.scorePart1.ToString().ToCharArray();

                this.scorePart2 = MainGame2.SplitScore2 - MainGame2.SplitScore1;

                this.scorePartChars2 = this.scorePart2.ToString().ToCharArray();

                this.scorePart3 = MainGame2.SplitScore3 - MainGame2.SplitScore2;

                this.scorePartChars3 = this.scorePart3.ToString().ToCharArray();

                this.scorePart4 = MainGame2.SplitScore4 - MainGame2.SplitScore3;

                this.scorePartChars4 = this.scorePart4.ToString().ToCharArray();
            }

            this.totalScoreChars = MainGame2.Session.TotalScore.ToString().ToCharArray();
        }

        if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.IsPaused)
        {
            #region INGAME PAUSE

            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            // ConfirmTimer keeps climbing for as long as ConfirmPending stays set while paused.
            if (this.ConfirmPending)
            {
                this.ConfirmTimer++;
            }

            // Pause input is ignored while MainGame2.InputBlocked is set and during the first 10
            // paused ticks.
            if (!MainGame2.InputBlocked && MainGame2.PhaseTicks > 10)
            {
                // With a confirm step pending, cancel only dismisses it. Otherwise cancel requests
                // a resume and plays the select sound.
                if (MainGame2.Input.CancelPressed())
                {
                    if (this.ConfirmPending)
                    {
                        this.ConfirmPending = false;

                        this.ConfirmTimer = 0;
                    }
                    else
                    {
                        MainGame2.Session.ResumeRequested = true;

                        MainGame2.Audio.PlaySelect();

                        MainGame2.StageRenderer.Resume();
                    }
                }

                // Selection holds one value, so at most one of the branches below acts. HELP opens
                // the confirm step, EXIT resumes, and RETRY or TITLE leave the stage as the arena
                // decides.
                if (MainGame2.Input.ConfirmPressed())
                {
                    if (this.ConfirmPending)
                    {
                        this.ConfirmPending = false;

                        this.ConfirmTimer = 0;
                    }
                    else
                    {
                        if (this.Selection == GameScreenComponent.MenuChoice.HELP)
                        {
                            this.ConfirmPending = true;
                        }

                        if (this.Selection == GameScreenComponent.MenuChoice.EXIT)
                        {
                            MainGame2.Session.ResumeRequested = true;

                            MainGame2.Audio.PlaySelect();

                            MainGame2.StageRenderer.Resume();
                        }

                        // Challenge retry hands the restart to ChangePhase(false, CHALLENGE),
                        // clears the menu mode to −1 and unpauses.
                        if (MainGame2.ArenaSelection == StageGroup.CHALLENGE && this.Selection == GameScreenComponent.MenuChoice.RETRY)
                        {
                            MainGame2.ChangePhase(false, StageGroup.CHALLENGE);

                            MainGame2.MenuMode = -1;

                            MainGame2.CurrentStage = LevelId.TITLE;

                            MainGame2.IsPaused = false;
                        }

                        // The return to the title resets session state through ResetGame before
                        // setting the TITLE stage id and renderer, so those are the values left in
                        // place. It ends with a 50-frame fade from black.
                        if ((MainGame2.ArenaSelection != StageGroup.CHALLENGE && this.Selection == GameScreenComponent.MenuChoice.RETRY) || (MainGame2.ArenaSelection == StageGroup.CHALLENGE && this.Selection == GameScreenComponent.MenuChoice.TITLE))
                        {
                            MainGame2.ChangePhase(GameScene.TITLE);

                            MainGame2.Audio.StageMusicPlaying = false;

                            MainGame2.Audio.BossMusicPlaying = false;

                            if (MainGame2.ArenaSelection != StageGroup.CHALLENGE)
                            {
                                MainGame2.ScreenComponent.ResetMenu();
                            }
                            else
                            {
                                // A challenge run returns to menu mode 14 rather than the reset
                                // title menu.
                                MainGame2.MenuMode = 14;

                                MainGame2.ArenaSelection = StageGroup.CHALLENGE;
                            }

                            MainGame2.PhaseTicks = 0;

                            this.ScreenTicks = 0;

                            MainGame2.FrameTicks = 0;

                            MainGame2.IsPaused = false;

                            this.ConfirmPending = false;

                            this.OverlayTimer = 0;

                            MainGame2.ResetGame();

                            MainGame2.CurrentStage = LevelId.TITLE;

                            MainGame2.StageRenderer.Setup(0, 0);

                            MainGame2.Audio.StopAllSounds();

                            MainGame2.Audio.RestartMusic();

                            MainGame2.GameConfig.isTwitterReady = true;

                            MainGame2.ScreenComponent.SpriteLayerA.StartFade(Color.Black, Color.Transparent, 50, false);
                        }
                    }
                }
            }

            #endregion
        }

        if (MainGame2.CurrentPhase == GameScene.GAMEOVER)
        {
            #region GAMEOVER

            MainGame2.PhaseTicks++;

            this.ScreenTicks++;

            // For the first 9 ticks fadeCounter is held at 0. Without GameOverWait it jumps to 30
            // at tick 10, which triggers the switch below in the same Update; with the wait it
            // becomes 60 at tick 300.
            if (MainGame2.PhaseTicks < 10)
            {
                this.fadeCounter = 0;
            }

            if (!MainGame2.GameOverWait && MainGame2.PhaseTicks == 10)
            {
                this.fadeCounter = 30;
            }

            if (MainGame2.GameOverWait && MainGame2.PhaseTicks == 300)
            {
                this.fadeCounter = 60;
            }

            // A value of 60 reaches 30 only through Draw's countdown, which darkens the screen
            // over 30 frames, so this check then fires on the Update that follows.
            if (this.fadeCounter == 30)
            {
                MainGame2.ScreenComponent.SpriteLayerA.StartFade(Color.Black, Color.Transparent, 10, false);

                MainGame2.CurrentPhase = GameScene.TITLE;

                this.MenuClosed = true;

                MainGame2.Audio.StageMusicPlaying = false;

                MainGame2.Audio.BossMusicPlaying = false;

                MainGame2.FinishGame();

                if (!MainGame2.IsReplay && MainGame2.Session.TotalScore > 0ul && MainGame2.ArenaSelection == StageGroup.REACTOR)
                {
                    // The title offset is placed from the last stage reached. LastStageNumber 15
                    // gives (15 − 13) × −70 = −140.
                    this.TargetOffset = (MainGame2.LastStageNumber - 13) * -70;
                }

                MainGame2.OpenMenu(6);

                MainGame2.CurrentStage = LevelId.TITLE;

                MainGame2.PhaseTicks = 0;

                MainGame2.FrameTicks = 0;

                this.ScreenTicks = 0;

                MainGame2.StageRenderer.Setup(0, 0);

                MainGame2.StageRenderer.Reset();

                // Settings are saved only for a real run, never at the end of a replay.
                if (!MainGame2.IsReplay)
                {
                    MainGame2.GameConfig.SaveIfEnabled();
                }

                MainGame2.ResetGame();

                this.TitleDelay = 2;

                this.MenuVisible = true;

                this.ModeIndex = (int)MainGame2.ArenaSelection;

                this.introPlayed = false;

                MainGame2.IsReplay = false;

                // The early return skips the replay menu, the in-game block and the effects update
                // for this frame.
                return;
            }

            #endregion
        }

        // Runs in any phase while menu mode 6 is open, including the title frames just after a
        // game over.
        if (MainGame2.MenuMode == 6)
        {
            this.UpdateReplaySelect();
        }

        if (MainGame2.CurrentPhase == GameScene.INGAME)
        {
            if (!MainGame2.IsPaused)
            {
                for (int i = 0; i < 50; i++)
                {
                    if (this.Sparks[i].Id > 0)
                    {
                        this.Sparks[i].Id--;
                    }
                }
            }

            // While the fade-out runs, replay speed is forced to 0 every frame and the volume
            // follows the remaining frame count below 100. At 0, play returns to the title with
            // menu 6 and a 50-frame fade from black.
            if (this.FadeOutFrames > 0)
            {
                MainGame2.ReplaySpeed = 0;

                this.FadeOutFrames--;

                if (this.FadeOutFrames < 100)
                {
                    MainGame2.Audio.UpdateVolume(this.FadeOutFrames);
                }

                if (this.FadeOutFrames == 0)
                {
                    MainGame2.CurrentPhase = GameScene.TITLE;

                    this.MenuClosed = true;

                    MainGame2.OpenMenu(6);

                    MainGame2.CurrentStage = LevelId.TITLE;

                    MainGame2.PhaseTicks = 0;

                    MainGame2.FrameTicks = 0;

                    this.ScreenTicks = 0;

                    MainGame2.StageRenderer.Setup(0, 0);

                    MainGame2.StageRenderer.Reset();

                    MainGame2.IsReplay = false;

                    MainGame2.ResetGame();

                    MainGame2.Audio.StopAllSounds();

                    MainGame2.Audio.StageMusicPlaying = false;

                    MainGame2.Audio.BossMusicPlaying = false;

                    MainGame2.ScreenComponent.SpriteLayerA.StartFade(Color.Black, Color.Transparent, 50, false);
                }
            }
        }

        // Effects do not advance during the logo and pre-title phases or while a replay plays.
        if (MainGame2.CurrentPhase != GameScene.PRETITLE && MainGame2.CurrentPhase != GameScene.DEVLOGO && !MainGame2.IsReplay)
        {
            MainGame2.Effects.Update();
        }
    }

    #endregion

    #region DRAW

    /// <summary>
    /// Draws the screen in four passes. An alpha-blended pass covers every phase layer, then the
    /// optional debug and FPS draws run outside it. An additive pass draws the second effect layer.
    /// The last pass is opaque and copies the render target to the screen, followed by any
    /// screenshot.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        // Everything until the final pass is drawn into MainGame2.RenderTarget at 1280 by 720;
        // only the last batch targets the back buffer.
        base.GraphicsDevice.SetRenderTarget(MainGame2.RenderTarget);

        base.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

        base.GraphicsDevice.BlendState = BlendState.AlphaBlend;

        MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

        this.DrawBackground();

        if (MainGame2.CurrentPhase == GameScene.DEVLOGO && this.LogoActive)
        {
            if (MainGame2.FrameTicks < 5)
            {
                // The batch is Deferred, so sprites queued earlier in it are submitted only at
                // End, after this Clear.
                base.GraphicsDevice.Clear(Color.Black);

                // For the first five FrameTicks a black screen with the caption appears. After
                // that the screen turns white and the logo is drawn at half scale, centred at
                // (640, 360).
                this.RenderText(0, this.LogoCaption, new Vector2(700f, 665f), 34, this.defaultTextScale * 1.5f, Color.White, 1, false);
            }
            else
            {
                base.GraphicsDevice.Clear(Color.White);

                if (!MainGame2.GameConfig.config.SKIPLOGO || MainGame2.ForceLogo)
                {
                    this.Render(this.developerLogoTexture, new Vector2(640f, 360f), new Rectangle(0, 0, 1024, 512), Color.White, 0f, new Vector2(512f, 256f), 0.5f, SpriteEffects.None, 1f);
                }

                this.DrawLogoFade();
            }
        }

        if (MainGame2.CurrentPhase == GameScene.PRETITLE || MainGame2.CurrentPhase == GameScene.TITLE || MainGame2.CurrentPhase == GameScene.OPTION)
        {
            int logoY = 100;

            if (MainGame2.CurrentPhase == GameScene.PRETITLE)
            {
                logoY = 128;
            }

            if (MainGame2.CurrentPhase == GameScene.PRETITLE)
            {
                // The pre-title logo fades in at 0.05 per tick, reaching 0.95 at tick 19. It then
                // pulses between 0.6 and 1.0 on a 360-frame sine of FrameTicks.
                if (this.ScreenTicks < 20)
                {
                    this.Render(this.titleLogoTexture, new Vector2(128f, logoY), Color.White * (this.ScreenTicks * 0.05f));
                }
                else
                {
                    this.Render(this.titleLogoTexture, new Vector2(128f, logoY), Color.White * ((float)Math.Sin((double)MathHelper.ToRadians(MainGame2.FrameTicks)) * 0.2f + 0.8f));
                }
            }

            if (MainGame2.MenuMode == 10)
            {
                this.Render(MainGame2.TitleTexture, new Vector2(384f, 108f), Color.White);
            }

            if (MainGame2.CurrentPhase == GameScene.TITLE)
            {
                this.DrawTitle();
            }

            if (MainGame2.MenuMode == 12)
            {
                Color white = Color.White;

                if (this.Tick < 10)
                {
                    // The gallery image fades in over the first ten Tick values through a
                    // premultiplied grey; Tick 5 gives 0.5 on all four channels.
                    white = new Color(this.Tick * 0.1f, this.Tick * 0.1f, this.Tick * 0.1f, this.Tick * 0.1f);
                }

                if (this.LogoFrame < 14)
                {
                    this.Render(this.galleryTextures[this.LogoFrame], new Vector2(800f, 360f), new Rectangle(0, 0, 1024, 512), white, 0f, new Vector2(512f, 256f), 0.85f, SpriteEffects.None, 0f);
                }
            }
        }

        if (MainGame2.CurrentPhase == GameScene.INGAME)
        {
            if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
            {
                if (MainGame2.CurrentPhase == GameScene.INGAME)
                {
                    // Each banner slides in at 80 pixels per tick, holds, then slides out. The
                    // first runs from x = −1520 at tick 21 to 0 at tick 40, holds until 80, and
                    // reaches 1520 at tick 99.
                    if (MainGame2.StageTicks < 100 && MainGame2.StageTicks > 20)
                    {
                        float firstBannerX = 0f;

                        if (MainGame2.StageTicks < 40)
                        {
                            firstBannerX = (MainGame2.StageTicks - 40) * 80;
                        }

                        if (MainGame2.StageTicks > 80)
                        {
                            firstBannerX = (MainGame2.StageTicks - 80) * 80;
                        }

                        this.Render(0, firstBannerX);
                    }

                    // The second and third banners follow the same path, starting 15 and 30 ticks
                    // later.
                    if (MainGame2.StageTicks < 115 && MainGame2.StageTicks > 35)
                    {
                        float secondBannerX = 0f;

                        if (MainGame2.StageTicks < 55)
                        {
                            secondBannerX = (MainGame2.StageTicks - 55) * 80;
                        }

                        if (MainGame2.StageTicks > 95)
                        {
                            secondBannerX = (MainGame2.StageTicks - 95) * 80;
                        }

                        this.Render(1, secondBannerX);
                    }

                    if (MainGame2.StageTicks < 130 && MainGame2.StageTicks > 50)
                    {
                        float thirdBannerX = 0f;

                        if (MainGame2.StageTicks < 70)
                        {
                            thirdBannerX = (MainGame2.StageTicks - 70) * 80;
                        }

                        if (MainGame2.StageTicks > 110)
                        {
                            thirdBannerX = (MainGame2.StageTicks - 110) * 80;
                        }

                        this.Render(2, thirdBannerX);
                    }

                    // The intro sprite starts at scale 9 on tick 0 and shrinks by 0.8 per tick to
                    // 1.8 at tick 9. It holds at 1 until tick 30, then grows as it fades: tick 35
                    // gives scale 1.4 and alpha 0.5.
                    if (MainGame2.StageTicks < 40)
                    {
                        float introScale = 1f;

                        float introAlpha = 1f;

                        if (MainGame2.StageTicks > 30)
                        {
                            introAlpha = (40 - MainGame2.StageTicks) * 0.1f;
                        }

                        if (MainGame2.StageTicks < 10)
                        {
                            introScale = 1f + (10 - MainGame2.StageTicks) * 0.8f;
                        }

                        if (MainGame2.StageTicks > 30)
                        {
                            introScale = 1f + (MainGame2.StageTicks - 30) * 0.08f;
                        }

                        this.Render(MainGame2.MessageSprites.Texture, new Vector2(490f, 360f), MainGame2.MessageSprites.SourceRectangle(3), Color.White * introAlpha, 0f, new Vector2(256f, 64f), introScale, SpriteEffects.None, 1f);
                    }

                    if (MainGame2.StageTicks < 10)
                    {
                        float flashScale = 1f;

                        float flashAlpha = 1f;

                        // The flash starts fully opaque at scale 1 and fades by 0.1 per tick while
                        // it grows by 0.2; tick 5 gives alpha 0.5 and scale 2.
                        flashAlpha = (10 - MainGame2.StageTicks) * 0.1f;

                        flashScale = 1f + MainGame2.StageTicks * 0.2f;

                        this.Render(MainGame2.FlashTexture, new Vector2(640f, 360f), new Rectangle(0, 0, 1024, 512), Color.White * flashAlpha, 0f, new Vector2(512f, 256f), flashScale, SpriteEffects.None, 1f);
                    }
                }

                if (MainGame2.ChallengeClearTimer > 0)
                {
                    float clearScale = 1f;

                    float clearAlpha = 1f;

                    // Above 100 the clear sprite shrinks and fades toward the hold size. Timer 110
                    // gives scale 4 and alpha 0.5, drawn at 0.75 of the scale, so 3.
                    if (MainGame2.ChallengeClearTimer > 100)
                    {
                        clearScale = 1f + (MainGame2.ChallengeClearTimer - 100) * 0.3f;
                    }

                    if (MainGame2.ChallengeClearTimer > 100)
                    {
                        clearAlpha = 1f - (MainGame2.ChallengeClearTimer - 100) * 0.05f;
                    }

                    this.Render(MainGame2.MessageSprites.Texture, new Vector2(640f, 360f), MainGame2.MessageSprites.SourceRectangle(4), Color.White * clearAlpha, 0f, new Vector2(350f, 53f), clearScale * 0.75f, SpriteEffects.None, 1f);

                    clearAlpha = 1f;

                    // The score text fades in between timer values 120 and 110, at 0.1 per value,
                    // and stays fully opaque below 110.
                    if (MainGame2.ChallengeClearTimer > 110 && MainGame2.ChallengeClearTimer < 120)
                    {
                        clearAlpha = (120 - MainGame2.ChallengeClearTimer) * 0.1f;
                    }

                    if (MainGame2.ChallengeClearTimer < 120)
                    {
                        // The shown score counts up with the timer: 2 percent of ScoreChangeStart
                        // per step below 120. Timer 95 shows half, timer 70 reaches the full
                        // value, and below 70 the exact value is used.
                        int shownScore = (int)(MainGame2.Session.ScoreChangeStart * (120 - MainGame2.ChallengeClearTimer) * 0.02f);

                        if (MainGame2.ChallengeClearTimer < 70)
                        {
                            shownScore = MainGame2.Session.ScoreChangeStart;
                        }

                        this.Render(0, shownScore.ToString(), new Vector2(630f, 460f), this.textSize + 14, new Vector2(2f, 2f), Color.White * clearAlpha, -1, false);

                        this.Render(0, StringResolver.DecodeString(1182625323), new Vector2(650f, 452f), this.textSize, new Vector2(1.2f, 1.2f), Color.White * clearAlpha, 1, false);

                        // Above the threshold, a second line pulses between 0.7 and 1.3
                        // brightness, stepping 80 degrees of sine per stage tick.
                        if (shownScore > MainGame2.Session.ScoreThreshold)
                        {
                            float brightness = 1f + (float)Math.Sin((double)MathHelper.ToRadians(MainGame2.StageTicks * 80)) * 0.3f;

                            this.Render(0, StringResolver.DecodeString(1182625333), new Vector2(470f, 492f), this.textSize + 4, new Vector2(1.5f, 1.5f), new Color(brightness, brightness, brightness), 1, false);
                        }
                    }
                }

                if (MainGame2.ChallengeFailTimer > 0)
                {
                    float failScale = 1f;

                    float failAlpha = 1f;

                    if (MainGame2.ChallengeFailTimer > 100)
                    {
                        failScale = 1f + (MainGame2.ChallengeFailTimer - 100) * 0.05f;
                    }

                    if (MainGame2.ChallengeFailTimer > 100)
                    {
                        failAlpha = 1f - (MainGame2.ChallengeFailTimer - 100) * 0.05f;
                    }

                    this.Render(MainGame2.MessageSprites.Texture, new Vector2(640f, 360f), MainGame2.MessageSprites.SourceRectangle(5), Color.White * failAlpha, 0f, new Vector2(350f, 53f), failScale * 0.75f, SpriteEffects.None, 1f);
                }
            }

            // These pause labels are skipped while a screenshot is requested, so the frame drawn
            // for it leaves out the bar and menu.
            if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.IsPaused && !MainGame2.ScreenshotRequested)
            {
                this.Render(MainGame2.PixelTexture, new Rectangle(0, 590, 1280, 40), new Color(0f, 0f, 0f, 0.7f));

                if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
                {
                    // The centring uses integer division. A 9-character label gives 9 / 2 = 4, so
                    // x = 620 − 80 = 540 before ScreenScale is applied.
                    MainGame2.SpriteBatch.DrawString(MainGame2.FontMedium, StringTables.ButtonLabels[(int)this.Selection], new Vector2(620 - StringTables.ButtonLabels[(int)this.Selection].Length / 2 * 20, 580f) * MainGame2.ScreenScale, Color.White, 0f, Vector2.Zero, 0.7f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
                }
                else
                {
                    MainGame2.SpriteBatch.DrawString(MainGame2.FontMedium, StringTables.ShortcutLabels[(int)this.Selection], new Vector2(620 - StringTables.ShortcutLabels[(int)this.Selection].Length / 2 * 20, 580f) * MainGame2.ScreenScale, Color.White, 0f, Vector2.Zero, 0.7f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
                }
            }

            if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.IsReplay)
            {
                // The replay banner shows only during the first 360 FrameTicks of play.
                if (MainGame2.FrameTicks < 360)
                {
                    this.Render(MainGame2.PixelTexture, new Rectangle(0, 530, 1280, 125), new Color(0f, 0f, 0f, 0.7f));

                    MainGame2.SpriteBatch.DrawString(MainGame2.FontMedium, StringTables.OptionLabels[10], new Vector2(900 - StringTables.OptionLabels[10].Length / 2 * 20, 540f) * MainGame2.ScreenScale, Color.White, 0f, Vector2.Zero, 0.5f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
                }

                // The speed readout blinks: it is visible when FrameTicks mod 80 is 31 to 79,
                // which is 49 of every 80 frames.
                if (MainGame2.FrameTicks % 80 > 30)
                {
                    int replaySpeed = MainGame2.ReplaySpeed;

                    // A ReplaySpeed outside 0 to 4 draws no speed label, but the suffix below is
                    // still drawn.
                    switch (replaySpeed)
                    {
                        case 0:

                            this.RenderText(0, this.replaySpeedText0, new Vector2(980f, 700f), 25, new Vector2(1.2f, 1.2f), this.TextColor, 1, false);

                            break;

                        case 1:

                            this.RenderText(0, this.replaySpeedText1, new Vector2(980f, 700f), 25, new Vector2(1.2f, 1.2f), this.TextColor, 1, false);

                            break;

                        case 2:

                            this.RenderText(0, this.replaySpeedText2, new Vector2(980f, 700f), 25, new Vector2(1.2f, 1.2f), this.TextColor, 1, false);

                            break;

                        case 3:

                            this.RenderText(0, this.replaySpeedText3, new Vector2(980f, 700f), 25, new Vector2(1.2f, 1.2f), this.TextColor, 1, false);

                            break;

                        case 4:

                            this.RenderText(0, this.replaySpeedText4, new Vector2(980f, 700f), 25, new Vector2(1.2f, 1.2f), this.TextColor, 1, false);

                            break;
                    }

                    this.RenderText(0, this.replaySpeedSuffix, new Vector2(1060f, 700f), 25, new Vector2(1.2f, 1.2f), this.TextColor, 1, false);
                }
            }

            if (MainGame2.StageIntroTicks < 100 && MainGame2.ArenaSelection != StageGroup.CHALLENGE)
            {
                if (MainGame2.CurrentStage == LevelId.SECTOR1_1 || MainGame2.CurrentStage == LevelId.SECTOR2_1 || MainGame2.ArenaSelection != StageGroup.REACTOR)
                {
                    // The opening cover fades out over 100 ticks, clamped at 0; tick 40 gives 0.6
                    // on every channel. It applies only to SECTOR1_1, SECTOR2_1 or a non-REACTOR
                    // arena, and never to the challenge arena.
                    this.introFade = 1f - MainGame2.StageIntroTicks * 0.01f;

                    if (this.introFade < 0f)
                    {
                        this.introFade = 0f;
                    }

                    this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), new Color(this.introFade, this.introFade, this.introFade, this.introFade));
                }
            }

            if (MainGame2.Session.FlashFrames > 0)
            {
                // The black cover's alpha is (100 − FlashFrames) × 0.01, so it is clear at 100 and
                // nearly opaque at 1.
                this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), new Color(0f, 0f, 0f, (100 - MainGame2.Session.FlashFrames) * 0.01f));
            }
        }

        if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.IsPaused && !MainGame2.ScreenshotRequested)
        {
            #region PAUSEMENU

            if (MainGame2.ArenaSelection != StageGroup.CHALLENGE)
            {
                this.RenderText(0, this.pauseTitleText, new Vector2(530f, 300f), this.textSize + 8, new Vector2(1.5f, 1.8f), Color.White, 1, false);

                // Non-challenge rows start at y 460 and challenge rows at 420, both 40 pixels
                // apart. The cursor uses the same base plus Selection × 40.
                this.RenderText(0, this.pauseCursorText, new Vector2(500f, 460 + (int)this.Selection * 40), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.RenderText(0, this.pauseResumeText, new Vector2(540f, 460f), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.RenderText(0, this.pauseQuitText, new Vector2(540f, 500f), this.textSize, this.defaultTextScale, Color.White, 1, false);
            }
            else
            {
                this.RenderText(0, this.pauseTitleText, new Vector2(530f, 300f), this.textSize + 8, new Vector2(1.5f, 1.8f), Color.White, 1, false);

                this.RenderText(0, this.pauseCursorText, new Vector2(500f, 420 + (int)this.Selection * 40), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.RenderText(0, this.pauseResumeText, new Vector2(540f, 420f), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.RenderText(0, this.pauseRetryText, new Vector2(540f, 460f), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.RenderText(0, this.pauseHelpText, new Vector2(540f, 500f), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.RenderText(0, this.pauseTitleReturnText, new Vector2(540f, 540f), this.textSize, this.defaultTextScale, Color.White, 1, false);

                this.DrawChallengeInfo();
            }

            #endregion
        }

        // Outside play the challenge information panel is drawn whenever the challenge arena is
        // selected; in play it appears only inside the challenge pause menu above.
        if (MainGame2.ArenaSelection == StageGroup.CHALLENGE && MainGame2.CurrentPhase != GameScene.INGAME)
        {
            this.DrawChallengeInfo();
        }

        if (MainGame2.CurrentPhase == GameScene.HOWTOPLAY)
        {
            switch (this.helpPage)
            {
                case 1:

                    if (MainGame2.ShowHelpImages)
                    {
                        this.Render(this.HowToTexture, new Vector2(128f, 118f), Color.White);
                    }

                    break;
            }
        }

        // Draw lowers fadeCounter once per frame while menu 6 is open, fading from black at
        // fadeCounter × 0.033. Starting from 30, the first frame shows 29 × 0.033 ≈ 0.96.
        if (MainGame2.MenuMode == 6 && this.fadeCounter > 0)
        {
            this.fadeCounter--;

            this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), new Color(0f, 0f, 0f, this.fadeCounter * 0.033f));
        }

        if (MainGame2.CurrentPhase == GameScene.GAMEOVER)
        {
            #region GAMEOVER

            if (!MainGame2.GameOverWait)
            {
                // Without the wait, game over is a solid black screen for the few frames before
                // Update switches to the title.
                this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), new Color(0f, 0f, 0f, 1f));
            }

            // Counting 60 down to 30 darkens the screen: the first frame shows 1 − 29 × 0.033 ≈
            // 0.04 and the last shows 1. Update then sees 30 and switches.
            if (this.fadeCounter > 30)
            {
                this.fadeCounter--;

                this.Render(MainGame2.PixelTexture, new Rectangle(0, 0, 1280, 720), new Color(0f, 0f, 0f, 1f - (this.fadeCounter - 30) * 0.033f));
            }

            #endregion
        }

        if (MainGame2.GameConfig.selectedSlot > 0)
        {
            this.Render(MainGame2.PixelTexture, new Rectangle(0, 310, 1280, 50), new Color(0f, 0f, 0f, 0.7f));

            this.RenderText(0, this.savingText, new Vector2(460f, 365f), 34, this.defaultTextScale * 1.5f, Color.White, 1, false);
        }

        if (this.InfoTimer > 0)
        {
            this.Render(MainGame2.PixelTexture, new Rectangle(0, 310, 1280, 50), new Color(0f, 0f, 0f, 0.7f));

            this.RenderText(0, this.infoText, new Vector2(110f, 355f), 14, new Vector2(0.8f, 1.2f), Color.White, 1, false);
        }

        // The sprite-layer overlay is drawn after all screen layers so its fades cover them. The
        // time-attack countdown and the first effects pass come after it and stay on top.
        this.SpriteLayerA.DrawOverlay();

        // The countdown shows between StageTicks 3500 and TimeAttackFrames, building its text
        // fresh on every frame.
        if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.Session.IsTimeAttack && MainGame2.StageTicks > 3500 && MainGame2.StageTicks < MainGame2.TimeAttackFrames)
        {
            string seconds = StringResolver.DecodeString(1182625350);

            this.CountdownText = StringResolver.DecodeString(1182625350);

            int revealTicks = MainGame2.StageTicks - 3500;

            // One character is revealed every 5 ticks: 12 ticks past 3500 keeps 2 characters. On
            // exact multiples of 5 a second decoded string is appended after the cut.
            if (revealTicks / 5 < this.CountdownText.Length)
            {
                this.CountdownText = this.CountdownText.Remove(revealTicks / 5);

                if (revealTicks % 5 == 0)
                {
                    this.CountdownText += StringResolver.DecodeString(1182625419);
                }
            }

            float countdownAlpha = 1f;

            // After tick 3700 the alpha is 2 percent per remaining frame, so it is 1 at 50 frames
            // before TimeAttackFrames and 0 at it.
            if (MainGame2.StageTicks > 3700)
            {
                countdownAlpha = (MainGame2.TimeAttackFrames - MainGame2.StageTicks) * 0.02f;
            }

            // The x position comes from the full string's length, not the cut text, so the line
            // does not shift as characters appear.
            MainGame2.SpriteBatch.DrawString(MainGame2.FontMedium, this.CountdownText, new Vector2(616 - seconds.Length / 2 * 24 + 24, 307f) * MainGame2.ScreenScale, Color.White * countdownAlpha, 0f, Vector2.Zero, 0.8f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
        }

        MainGame2.Effects.Render(true);

        MainGame2.SpriteBatch.End();

        #region DebugDraw

        // The debug and FPS draws run after the alpha batch has ended, so they cannot queue into
        // it.
        if (MainGame2.DebugMode && MainGame2.ShowDebugInfo)
        {
            this.DrawDebugInfo();
        }

        if (MainGame2.ShowFps)
        {
            this.DrawFps();
        }

        // A separate Additive batch draws the second effects layer on top of everything drawn so
        // far.
        MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);

        MainGame2.Effects.Render(false);

        MainGame2.SpriteBatch.End();

        base.GraphicsDevice.SetRenderTarget(null);

        base.GraphicsDevice.Clear(Color.Black);

        MainGame2.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);

        if (MainGame2.WindowEffectFrames > 0)
        {
            MainGame2.GameConfig.saveData.windowsizey = MainGame2.GameConfig.saveData.windowsizey * 0.7f;
        }

        // The target is drawn around its centre, (640, 360), offset by the saved window position
        // and scaled by the saved sizes over 100. A size of 100 draws at 1:1 and 50 draws at half
        // size.
        MainGame2.SpriteBatch.Draw(MainGame2.RenderTarget, new Vector2(640f + MainGame2.GameConfig.saveData.windowposx, 360f + MainGame2.GameConfig.saveData.windowposy), null, Color.White, 0f, new Vector2(640f, 360f), new Vector2(MainGame2.GameConfig.saveData.windowsizex / 100f, MainGame2.GameConfig.saveData.windowsizey / 100f), SpriteEffects.None, 0f);

        MainGame2.SpriteBatch.End();

        // While auto capture is on, a PNG is saved during play whenever FrameTicks mod 150 is 1
        // and the recorder holds frames.
        if (MainGame2.AutoCapture && MainGame2.FrameTicks % 150 == 1 && MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.Recorder.Frames > 0)
        {
            MainGame2.GameConfig.SaveScreenshotPng();
        }

        if (MainGame2.ScreenshotRequested)
        {
            // The request flag is cleared before saving, so a save that throws is not retried on
            // every frame.
            MainGame2.ScreenshotRequested = false;

            MainGame2.GameConfig.SaveScreenshotPng();
        }

        #endregion
    }

    /// <summary>
    /// Loads the textures and sheets, picks the starting menu values and builds the lookup arrays.
    /// Update and Draw index these arrays with fixed sizes such as 50 sparks and 14 gallery images.
    /// </summary>
    protected override void LoadContent()
    {
        // The shared BasicEffect draws with both texture and vertex colour enabled.
        this.BasicEffectRenderer = new BasicEffect(base.GraphicsDevice);

        this.BasicEffectRenderer.TextureEnabled = true;

        this.BasicEffectRenderer.VertexColorEnabled = true;

        // Pause selection starts at EXIT and the screen phase at MENU1.
        this.Difficulty = GameScreenComponent.ScreenPhase.MENU1;

        this.Selection = GameScreenComponent.MenuChoice.EXIT;

        this.titleLogoTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622121));

        this.developerLogoTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622145));

        this.BackgroundTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622171));

        this.menuSheet = base.Game.Content.Load<SpriteSheet>(StringResolver.DecodeString(1182622192));

        this.menuSheetTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622224));

        this.menuTexture1 = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622249));

        this.menuTexture3 = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622275));

        this.PanelTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622301));

        this.WindowTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622326));

        this.menuTexture2 = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622354));

        this.menuTexture5 = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622386));

        this.menuTexture4 = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622413));

        this.ArrowTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622442));

        this.ShadowTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622472));

        this.GlowTexture = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622498));

        this.IconTextures = new Texture2D[3];

        this.IconTextures[0] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622527));

        this.IconTextures[1] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622551));

        this.IconTextures[2] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622575));

        // All 14 slots, 0 through 13, are loaded below in non-sequential order, which matches
        // Draw's LogoFrame < 14 check.
        this.galleryTextures = new Texture2D[14];

        this.galleryTextures[0] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622607));

        this.galleryTextures[1] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622634));

        this.galleryTextures[6] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622669));

        this.galleryTextures[8] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182622702));

        this.galleryTextures[5] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182628878));

        this.galleryTextures[7] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182628909));

        this.galleryTextures[10] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182628940));

        this.galleryTextures[11] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182628975));

        this.galleryTextures[4] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182629005));

        this.galleryTextures[2] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182629037));

        this.galleryTextures[3] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182629067));

        this.galleryTextures[9] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182629097));

        this.galleryTextures[12] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182629124));

        this.galleryTextures[13] = base.Game.Content.Load<Texture2D>(StringResolver.DecodeString(1182629155));

        this.GridPositions = new Vector2[100];

        int entryIndex = 0;

        // Row-major fill: entry 17 is row 1, column 1, at (64, 64). Six rows of 16 fill 96 of the
        // 100 slots.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 16; j++)
            {
                this.GridPositions[entryIndex].X = j * 64;

                this.GridPositions[entryIndex].Y = i * 64;

                entryIndex++;
            }
        }

        this.waveHeights = new int[101];

        for (int i = 0; i < 101; i++)
        {
            this.waveHeights[i] = 0;
        }

        // Entry 20, the last, is row 2, column 6, at (768, 256).
        this.tilePositions = new Vector2[21];

        entryIndex = 0;

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                this.tilePositions[entryIndex].X = j * 128;

                this.tilePositions[entryIndex].Y = i * 128;

                entryIndex++;
            }
        }

        this.AlphaValues = new float[30];

        // Update's spark loop walks exactly 50 entries, so this length must stay 50 or more.
        this.Sparks = new ScreenPoint[50];

        // The chained assignment gives all five score fields one shared array. Update replaces
        // each with its own array only at StageTicks 100 of a time attack.
        this.scorePartChars1 = this.scorePartChars2 = this.scorePartChars3 = this.scorePartChars4 = this.totalScoreChars = StringResolver.DecodeString(1182625020).ToCharArray();
    }

    #endregion
}
