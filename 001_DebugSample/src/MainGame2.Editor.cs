using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// What the stage editor (EditorForm) reads and drives in the game: the stage it picks is EditorStage, its
/// start frame is EditorStartFrame (also PlayStartFrame), its move-kind slot is SelectedMoveKind (default
/// DefaultMoveKind).
/// </summary>
public sealed partial class MainGame2
{
	/// <summary>
	/// Set while the editor is shown; its OnFormClosed clears it.
	/// </summary>
	public static bool IsEditorOpen = false;

	private static EditorForm editor;

	/// <summary>
	/// The editor's play starts at PlayStartFrame on every stage while this is set (stage 0
	/// always does).
	/// </summary>
	public static bool StartFromFrame = true;

	public static bool IsEnemyActive = false;

	public static float ScrollOffset = 0f;

	/// <summary>
	/// Ten values per challenge stage; value 3 is its ClearCondition.
	/// </summary>
	public static int[][] ChallengeDataList = MainGame2.NewChallengeData();

	/// <summary>
	/// Pointer X on the screen, and where it was when the left button went down: the editor's
	/// number fields are dragged by the difference.
	/// </summary>
	public static int MouseX = 0;

	public static int DragStartX = 0;

	public static MainGame2.StageLoader StageManager = new MainGame2.StageLoader();

	public static MainGame2.ScoreView ScoreBoard = new MainGame2.ScoreView();

	public static MainGame2.StageScroll StageView = new MainGame2.StageScroll();

	public static MainGame2.StageMusic MusicPlayer = new MainGame2.StageMusic();

	public static MainGame2.PathPreview Preview = new MainGame2.PathPreview();

	public static MainGame2.SoundPreview AttackPreview = new MainGame2.SoundPreview();

	public static BulletManager ShotManager
	{
		get
		{
			return MainGame2.Bullets;
		}
	}

	public static MainGame2.MuzzleController MuzzleViewer
	{
		get
		{
			return MainGame2.Controller;
		}
	}

	public static ButtonState LeftButton
	{
		get
		{
			return MainGame2.LeftButtonState;
		}
		set
		{
			MainGame2.LeftButtonState = value;
		}
	}

	public static ButtonState PreviousLeftButton
	{
		get
		{
			return MainGame2.PreviousLeftButtonState;
		}
		set
		{
			MainGame2.PreviousLeftButtonState = value;
		}
	}

	public static int StartFrame
	{
		get
		{
			return MainGame2.EditorStartFrame;
		}
		set
		{
			MainGame2.EditorStartFrame = value;
		}
	}

	public static int SelectedStage
	{
		get
		{
			return MainGame2.EditorStage;
		}
		set
		{
			MainGame2.EditorStage = value;
		}
	}

	public static int CurrentPlaceGroup
	{
		get
		{
			return MainGame2.EditorStage;
		}
		set
		{
			MainGame2.EditorStage = value;
		}
	}

	public static int DefaultSlot
	{
		get
		{
			return MainGame2.DefaultMoveKind;
		}
		set
		{
			MainGame2.DefaultMoveKind = value;
		}
	}

	public static int CurrentSlot
	{
		get
		{
			return MainGame2.SelectedMoveKind;
		}
		set
		{
			MainGame2.SelectedMoveKind = value;
		}
	}

	public static bool OptionEnabled
	{
		get
		{
			return MainGame2.EditorOptionEnabled;
		}
		set
		{
			MainGame2.EditorOptionEnabled = value;
		}
	}

	/// <summary>
	/// The stage frame the Spawner places by.
	/// </summary>
	public static int CurrentFrame
	{
		get
		{
			return MainGame2.StageTicks;
		}
		set
		{
			MainGame2.StageTicks = value;
		}
	}

	public static int StageTimer
	{
		get
		{
			return MainGame2.StageFrames;
		}
		set
		{
			MainGame2.StageFrames = value;
		}
	}

	public static int IntroTimer
	{
		get
		{
			return MainGame2.SceneTimer;
		}
		set
		{
			MainGame2.SceneTimer = value;
		}
	}

	/// <summary>
	/// The stage runs (is not paused).
	/// </summary>
	public static bool IsPlaying
	{
		get
		{
			return !MainGame2.IsPaused;
		}
		set
		{
			MainGame2.IsPaused = !value;
		}
	}

	/// <summary>
	/// The game is in the stage phase; setting it starts that phase.
	/// </summary>
	public static bool IsStageActive
	{
		get
		{
			return MainGame2.CurrentPhase == GameScene.INGAME;
		}
		set
		{
			if (value && MainGame2.CurrentPhase != GameScene.INGAME)
			{
				MainGame2.ChangePhase(GameScene.INGAME);
			}
		}
	}

	/// <summary>
	/// Once per update pass: with DebugMode on, the first pass shows the editor to the right of
	/// the game window; then the pointer state the editor's dragged number fields read. An
	/// exception in an editor handler (a field that does not parse, say) shows the standard
	/// dialog, where Ignore leaves the data as it was, as WinForms does on .NET.
	/// </summary>
	public static void UpdateEditor(GameWindow window)
	{
		if (MainGame2.DebugMode && MainGame2.editor == null)
		{
			System.Windows.Forms.Application.ThreadException += MainGame2.OnEditorException;
			MainGame2.editor = new EditorForm();
			MainGame2.editor.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			MainGame2.editor.Location = new System.Drawing.Point(window.ClientBounds.Right, window.ClientBounds.Top);
			MainGame2.editor.Show();
			MainGame2.IsEditorOpen = true;
		}
		MainGame2.PreviousLeftButton = MainGame2.LeftButton;
		MainGame2.LeftButton = (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) != 0 ? ButtonState.Pressed : ButtonState.Released;
		MainGame2.MouseX = System.Windows.Forms.Control.MousePosition.X;
		if (MainGame2.LeftButton == ButtonState.Pressed && MainGame2.PreviousLeftButton == ButtonState.Released)
		{
			MainGame2.DragStartX = MainGame2.MouseX;
		}
	}

	private static void OnEditorException(object sender, System.Threading.ThreadExceptionEventArgs e)
	{
		if (new System.Windows.Forms.ThreadExceptionDialog(e.Exception).ShowDialog() == System.Windows.Forms.DialogResult.Abort)
		{
			System.Windows.Forms.Application.Exit();
		}
	}

	/// <summary>
	/// Live preview of an edited move: the enemies go and one of kind runs move script move.
	/// </summary>
	public static void PreviewMove(int move, int kind)
	{
		MainGame2.EnemyManager.ClearAll();
		MainGame2.SpawnEnemy(move, kind, 0, Vector3.Zero, Vector3.Zero);
	}

	/// <summary>
	/// Puts an enemy of kind at position into the first free slot, as EnemyManager.SpawnFrom
	/// does for a placement, running move script move and, when above 0, attack script attack.
	/// Returns the slot, or -1 when all are taken.
	/// </summary>
	public static int SpawnEnemy(int move, int kind, int attack, Vector3 position, Vector3 rotation)
	{
		int slot = MainGame2.EnemyManager.FreeSlot();
		if (slot >= 0)
		{
			MainGame2.EnemyManager.Start(slot, kind, move, attack, position, rotation, 0);
		}
		return slot;
	}

	/// <summary>
	/// The editor's play: the stage goes into play and is not paused.
	/// </summary>
	public static void StartPlayback()
	{
		MainGame2.IsStageActive = true;
		MainGame2.IsPlaying = true;
	}

	public static void StopPlayback()
	{
		MainGame2.Audio.StopAllSounds();
	}

	/// <summary>
	/// What a run leaves behind goes, and the player is back at its start.
	/// </summary>
	public static void ResetObjects()
	{
		MainGame2.ResetGame();
		MainGame2.ResetPlayer();
	}

	public static void ResetCamera()
	{
		MainGame2.Camera.StartPath(-1);
	}

	public static void FocusMuzzle(int index)
	{
		MainGame2.Controller.SelectedMuzzle = index;
	}

	private static int[][] NewChallengeData()
	{
		int[][] data = new int[(int)LevelId.MAX][];
		for (int i = 0; i < data.Length; i++)
		{
			data[i] = new int[10];
		}
		return data;
	}

	/// <summary>
	/// The stage set of the editor's play: the set of a stage applied, or applied again after the
	/// debug menu changed it.
	/// </summary>
	public sealed class StageLoader
	{
		public int FadeCounter;

		public void Load(int page, int stage)
		{
			MainGame2.StageRenderer.LayerCount = 22;
			MainGame2.StageRenderer.Setup(page, stage);
		}

		public void Reload()
		{
			MainGame2.StageRenderer.Resume();
		}
	}

	public sealed class ScoreView
	{
		public ulong Score
		{
			get
			{
				return MainGame2.Session.TotalScore;
			}
			set
			{
				MainGame2.Session.TotalScore = value;
			}
		}
	}

	/// <summary>
	/// The camera's place on its path, in the units of Camera.Progress.
	/// </summary>
	public sealed class StageScroll
	{
		public MainGame2.StageScroll Scroller
		{
			get
			{
				return this;
			}
		}

		public void SetPosition(float position)
		{
			MainGame2.Camera.Progress = position;
		}
	}

	public sealed class StageMusic
	{
		public void Start()
		{
			MainGame2.Audio.PlayStageBgm();
		}
	}

	/// <summary>
	/// Runs the camera along the path the editor has selected (Path; -1, the stage's own) from its
	/// start, playing the game window (from the stage's and the player's start when no stage is in
	/// play).
	/// </summary>
	public sealed class PathPreview
	{
		public int Path = -1;

		public void Run()
		{
			if (!MainGame2.IsStageActive)
			{
				MainGame2.Spawner.Reset();
				MainGame2.InitializeStage();
				MainGame2.ResetObjects();
			}
			MainGame2.Camera.StartPath(this.Path);
			MainGame2.StartPlayback();
		}
	}

	/// <summary>
	/// Plays a sound effect (SoundEffect value) as an attack or move command would.
	/// </summary>
	public sealed class SoundPreview
	{
		public void Show(int soundEffect)
		{
			MainGame2.Audio.PlayPositionalAtCenter(soundEffect);
		}
	}
}
