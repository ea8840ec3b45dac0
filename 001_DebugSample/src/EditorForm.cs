/*
 * Fills a Windows Forms editor's selector controls and passes a few user choices on to shared
 * static state in MainGame2. The constructor fills the enum selectors by casting the integers 0 to
 * n-1 to an enum type. It then builds name lists from MainGame2.MoveDataList and
 * MainGame2.AttackDataList, sets the default move selection and calls the two refresh methods, in
 * that order. The small handlers and ApplySelectedPlacement read or write MainGame2 members (aqd,
 * GridEnabled, ScreenComponent.LivePreview, PreviewMove) directly. The private fields hold editing
 * buffers, selection indices and the controls that the lists and handlers use.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class EditorForm : Form
{
	/// <summary>
	/// Every selector is filled the same way: clear it, then add (Enum)i for i from 0 up to a fixed
	/// bound. An item's position therefore equals its integer value, so SelectedIndex 5 means
	/// (ObjectKind)5. The loop bound, not the enum declaration, sets how many entries appear.
	/// Casting an out-of-range int to an enum does not throw, so any value with no named member
	/// shows as its number.
	/// </summary>
	public EditorForm()
	{
		// The control fields declared below have no initializers, so nothing here can touch them
		// until this call has run.
		InitializeComponent();
		// Clearing first removes any items already in the control, so the list holds exactly the
		// 37 entries added next.
		cameraIndexList.Items.Clear();
		for (int i = 0; i < 37; i++)
		{
			// The enum value is added boxed. The combo box shows it through ToString, which gives
			// the member name, or the plain number when the value has no named member.
			cameraIndexList.Items.Add((ObjectKind)i);
		}
		moveIndexList.Items.Clear();
		// These are the same 37 ObjectKind values as cameraIndexList. This count also sets the
		// valid range for MainGame2.DefaultMoveKind below.
		for (int i = 0; i < 37; i++)
		{
			moveIndexList.Items.Add((ObjectKind)i);
		}
		// attackIndexList gets the same 37 ObjectKind values, so one index picks the same kind in
		// cameraIndexList, moveIndexList, attackIndexList and targetIndexList.
		attackIndexList.Items.Clear();
		for (int i = 0; i < 37; i++)
		{
			attackIndexList.Items.Add((ObjectKind)i);
		}
		frameIndexList.Items.Clear();
		// 65 SoundCue entries, at positions 0 through 64.
		for (int i = 0; i < 65; i++)
		{
			frameIndexList.Items.Add((SoundCue)i);
		}
		bindingIndexList.Items.Clear();
		// bindingIndexList and secondBindingIndexList (below) both hold SoundEffect 0..28, so a
		// position means the same value in either control.
		for (int i = 0; i < 29; i++)
		{
			bindingIndexList.Items.Add((SoundEffect)i);
		}
		secondBindingIndexList.Items.Clear();
		for (int i = 0; i < 29; i++)
		{
			secondBindingIndexList.Items.Add((SoundEffect)i);
		}
		typeIndexList.Items.Clear();
		// Seven TargetType entries. stateIndexList below holds eight HitReaction entries.
		for (int i = 0; i < 7; i++)
		{
			typeIndexList.Items.Add((TargetType)i);
		}
		stateIndexList.Items.Clear();
		for (int i = 0; i < 8; i++)
		{
			stateIndexList.Items.Add((HitReaction)i);
		}
		commandTypeCombo.Items.Clear();
		// 22 ScriptCommand entries. Position equals the command's integer value.
		for (int i = 0; i < 22; i++)
		{
			commandTypeCombo.Items.Add((ScriptCommand)i);
		}
		layerIndexList.Items.Clear();
		for (int i = 0; i < 12; i++)
		{
			layerIndexList.Items.Add((MoveMode)i);
		}
		phaseIndexList.Items.Clear();
		for (int i = 0; i < 7; i++)
		{
			phaseIndexList.Items.Add((PositionMode)i);
		}
		// 41 StageSection entries, 0 through 40.
		comboBox6.Items.Clear();
		for (int i = 0; i < 41; i++)
		{
			comboBox6.Items.Add((StageSection)i);
		}
		modeIndexList.Items.Clear();
		for (int i = 0; i < 3; i++)
		{
			modeIndexList.Items.Add((LoopMode)i);
		}
		itemIndexList.Items.Clear();
		// itemIndexList and itemIndexListB both take LevelId 0..53. itemIndexListB is a ListBox,
		// not a combo box, but the positions line up in the same way.
		for (int i = 0; i < 54; i++)
		{
			itemIndexList.Items.Add((LevelId)i);
		}
		itemIndexListB.Items.Clear();
		for (int i = 0; i < 54; i++)
		{
			itemIndexListB.Items.Add((LevelId)i);
		}
		targetIndexList.Items.Clear();
		for (int i = 0; i < 37; i++)
		{
			targetIndexList.Items.Add((ObjectKind)i);
		}
		rangeIndexList.Items.Clear();
		for (int i = 0; i < 13; i++)
		{
			rangeIndexList.Items.Add((EnemyScriptCommand)i);
		}
		flagIndexList.Items.Clear();
		for (int i = 0; i < 2; i++)
		{
			flagIndexList.Items.Add((SplineType)i);
		}
		groupIndexList.Items.Clear();
		// Unlike the other loops, the bound here is read from MainGame2.PathDataList.Count when
		// the form is built. Each path entry gets one SceneId item, an empty collection leaves the
		// list empty, and later changes to PathDataList do not show up here.
		for (int i = 0; i < MainGame2.PathDataList.Count; i++)
		{
			groupIndexList.Items.Add((SceneId)i);
		}
		kindIndexList.Items.Clear();
		for (int i = 0; i < 5; i++)
		{
			kindIndexList.Items.Add((CameraMotion)i);
		}
		subtypeIndexList.Items.Clear();
		for (int i = 0; i < 32; i++)
		{
			subtypeIndexList.Items.Add((MenuIcon)i);
		}
		slotTypeIndexList.Items.Clear();
		for (int i = 0; i < 12; i++)
		{
			slotTypeIndexList.Items.Add((BulletPattern)i);
		}
		levelIndexList.Items.Clear();
		for (int i = 0; i < 11; i++)
		{
			levelIndexList.Items.Add((ClearCondition)i);
		}
		// These lists are built from MainGame2.MoveDataList and MainGame2.AttackDataList as they stand when
		// the form is created. After those collections change, the lists must be filled again to
		// stay aligned with them.
		LoadMoveLabels();
		// FillMoveNames follows LoadMoveLabels, so moveNameItems (with "index/" prefixes) and
		// moveNameList (plain names) are filled from the same pass over the data.
		FillMoveNames();
		FillAttackLabels();
		FillAttackNames();
		FillAttackNameListB();
		// The SelectedIndex setter throws ArgumentOutOfRangeException unless MainGame2.DefaultMoveKind lies
		// between -1 and 36, since moveIndexList holds exactly the 37 entries added above. It has
		// to come after those items exist and before the two refresh calls, so they run with the
		// selection already set.
		moveIndexList.SelectedIndex = MainGame2.DefaultMoveKind;
		RefreshMoveList();
		RefreshAttackList();
	}

	/// <summary>
	/// Builds "index/name" labels so that duplicate names can still be told apart. For example, the
	/// third move named "Run" gives "2/Run". The counter starts at 0 and goes up once per element,
	/// so the prefix always matches the element's position in MainGame2.MoveDataList.
	/// </summary>
	private void LoadMoveLabels()
	{
		moveNameItems.Items.Clear();
		int index = 0;
		foreach (Pipeline.Movedata move in MainGame2.MoveDataList)
		{
			moveNameItems.Items.Add((index + "/" + move.name));
			index++;
		}
	}

	/// <summary>
	/// Adds plain names only, so two moves with the same name look identical here. A selection has
	/// to be matched to its move by position, not by text.
	/// </summary>
	private void FillMoveNames()
	{
		moveNameList.Items.Clear();
		foreach (Pipeline.Movedata move in MainGame2.MoveDataList)
		{
			moveNameList.Items.Add((move.name));
		}
	}

	/// <summary>
	/// Works like LoadMoveLabels but over MainGame2.AttackDataList, so an entry's position in attackNameItems
	/// equals its index in MainGame2.AttackDataList.
	/// </summary>
	private void FillAttackLabels()
	{
		attackNameItems.Items.Clear();
		int index = 0;
		foreach (Pipeline.Attackdata attack in MainGame2.AttackDataList)
		{
			attackNameItems.Items.Add((index + "/" + attack.name));
			index++;
		}
	}

	/// <summary>
	/// Plain names in MainGame2.AttackDataList order. This must be refilled along with attackNameItems to keep
	/// positions matching.
	/// </summary>
	private void FillAttackNames()
	{
		attackNameList.Items.Clear();
		foreach (Pipeline.Attackdata attack in MainGame2.AttackDataList)
		{
			attackNameList.Items.Add((attack.name));
		}
	}

	/// <summary>
	/// A second plain-name copy of MainGame2.AttackDataList, kept in the same order as attackNameList so one
	/// index serves both.
	/// </summary>
	private void FillAttackNameListB()
	{
		attackNameListB.Items.Clear();
		foreach (Pipeline.Attackdata attack in MainGame2.AttackDataList)
		{
			attackNameListB.Items.Add((attack.name));
		}
	}

	/// <summary>
	/// Fills moveNameListB with move names and comboBox5 with the three AimMode values. The
	/// constructor does not call it, so those two controls stay as the designer left them until
	/// something else calls this method.
	/// </summary>
	private void FillMoveAndAxisLists()
	{
		moveNameListB.Items.Clear();
		foreach (Pipeline.Movedata move in MainGame2.MoveDataList)
		{
			moveNameListB.Items.Add((move.name));
		}
		// comboBox5 is cleared before the three AimMode entries are added, so repeated calls do
		// not pile up duplicates.
		comboBox5.Items.Clear();
		for (int i = 0; i < 3; i++)
		{
			comboBox5.Items.Add((AimMode)i);
		}
	}

	/// <summary>
	/// Returns true for any non-zero value, negatives included. For example, -3 gives true and 0
	/// gives false.
	/// </summary>
	public bool IsNonZero(int value)
	{
		if (value == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Does nothing unless selectedIndex &gt;= 0 and MainGame2.ScreenComponent.LivePreview is true. The move index
	/// passed on is moveIndexList.SelectedIndex, which is -1 when no item is selected, and it goes
	/// to PreviewMove as is.
	/// </summary>
	public void ApplySelectedPlacement()
	{
		// selectedIndex starts at 0 and is never set in this class, so the first condition holds
		// from construction on. Whether the move is shown then depends only on LivePreview, which
		// is read again on every call.
		if (selectedIndex >= 0 && MainGame2.ScreenComponent.LivePreview)
		{
			MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
		}
	}

	/// <summary>
	/// Ignores its sender and event arguments and only clears the shared static flag. OnFlagEnabled
	/// below sets it. The last handler to run decides the value.
	/// </summary>
	private void OnFlagDisabled(object sender, System.EventArgs e)
	{
		MainGame2.aqd = false;
	}

	private void OnFlagEnabled(object sender, System.EventArgs e)
	{
		MainGame2.aqd = true;
	}

	/// <summary>
	/// Copies the check state into MainGame2.GridEnabled on each change. The constructor does not sync the
	/// two, so they only match after the first change.
	/// </summary>
	private void OnCheckChanged(object sender, System.EventArgs e)
	{
		// Reads checkBox4 when the event fires, so MainGame2.GridEnabled ends up with whatever
		// state the box holds at that moment.
		MainGame2.GridEnabled = checkBox4.Checked;
	}

	private int stateValueA;

	private string stateText;

	private int stateValueB;

	private bool stateFlag;

	private int stateValueC;

	private float stateFloat;

	/// <summary>
	/// Starts at 1 rather than the default 0.
	/// </summary>
	private float zoomScale = 1f;

	/// <summary>
	/// These buffers are created when the form is built, so they are never null before first use.
	/// </summary>
	private Pipeline.Commandmove currentCommand = new Pipeline.Commandmove();

	private Pipeline.Movedata copiedMove = new Pipeline.Movedata();

	private Pipeline.Commandmove copiedCommand = new Pipeline.Commandmove();

	/// <summary>
	/// TransRot is assigned with default(...), which makes it a value type, so copying it copies
	/// the whole value rather than a reference.
	/// </summary>
	private Pipeline.TransRot copiedTransRot = default(Pipeline.TransRot);

	/// <summary>
	/// Defaults to 0, which passes the selectedIndex &gt;= 0 check in ApplySelectedPlacement.
	/// </summary>
	private int selectedIndex;

	private int selectedCommandIndex;

	private int selectedTransRotIndex;

	private int selectedPlaceGroupIndex;

	private int selectedPlaceIndex;

	private Pipeline.Placedata placeDataA = new Pipeline.Placedata();

	private Pipeline.Placedata placeDataB = new Pipeline.Placedata();

	private Pipeline.Placelist placeList = new Pipeline.Placelist();

	/// <summary>
	/// Ten slots, all zero until set.
	/// </summary>
	private int[] slotIndices = new int[10];

	/// <summary>
	/// motionData and modelCommand are set with default(...), so they start zero-initialized rather
	/// than built by a constructor.
	/// </summary>
	private SkinnedModel.Motiondata motionData = default(SkinnedModel.Motiondata);

	private SkinnedModel.Command modelCommand = default(SkinnedModel.Command);

	/// <summary>
	/// Starts false.
	/// </summary>
	private bool suppressUpdates;

	private Pipeline.Attackdata attackData = new Pipeline.Attackdata();

	private Pipeline.CommandAttack attackCommand = new Pipeline.CommandAttack();

	private Pipeline.TransRot secondTransformRotation = default(Pipeline.TransRot);

	private Pipeline.ShotCommand shotCommand = new Pipeline.ShotCommand();

	private int otherSequenceIndex;

	private int otherCommandIndex;

	private int indexA;

	private int indexB;

	private int indexC;

	private int indexD;

	/// <summary>
	/// pathKey and cameraCommand below are built when the form is built, like the other Pipeline
	/// buffers.
	/// </summary>
	private Pipeline.Pathkey pathKey = new Pipeline.Pathkey();

	private int indexE;

	private int indexF;

	private Pipeline.Cameracmd cameraCommand = new Pipeline.Cameracmd();

	private IContainer components;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private TabPage tabPage2;

	private TabPage tabPage3;

	/// <summary>
	/// Holds ObjectKind 0..36, filled by the constructor.
	/// </summary>
	private ComboBox cameraIndexList;

	private ListBox listBox1;

	private Button button1;

	private GroupBox groupBox1;

	private ComboBox comboBox1;

	private TrackBar trackBar1;

	private Label label1;

	private Label label2;

	private TextBox textBox1;

	private VScrollBar vScrollBar1;

	private VScrollBar vScrollBar2;

	private TrackBar trackBar2;

	private TextBox textBox2;

	private Label label3;

	private VScrollBar vScrollBar3;

	private TrackBar trackBar3;

	private TextBox textBox3;

	private Label label4;

	private VScrollBar vScrollBar4;

	private TrackBar trackBar4;

	private TextBox textBox4;

	private Label label5;

	private GroupBox groupBox2;

	private VScrollBar vScrollBar5;

	private TrackBar trackBar5;

	private TextBox textBox5;

	private Label label6;

	private VScrollBar vScrollBar6;

	private TrackBar trackBar6;

	private TextBox textBox6;

	private Label label7;

	private VScrollBar vScrollBar7;

	private TrackBar trackBar7;

	private TextBox textBox7;

	private Label label8;

	private CheckBox checkBox1;

	private GroupBox groupBox3;

	private VScrollBar vScrollBar8;

	private TrackBar trackBar8;

	private TextBox textBox8;

	private Label label9;

	private VScrollBar vScrollBar9;

	private TrackBar trackBar9;

	private TextBox textBox9;

	private Label label10;

	private VScrollBar vScrollBar10;

	private TrackBar trackBar10;

	private TextBox textBox10;

	private Label label11;

	private ListBox listBox2;

	private Label label12;

	private Button button2;

	private Label label13;

	private Label label14;

	private GroupBox groupBox4;

	private Button button3;

	private Label label15;

	private CheckBox checkBox2;

	private Button button4;

	private ComboBox comboBox2;

	private ListBox listBox3;

	private ComboBox transformModeCombo;

	private Label label16;

	private ComboBox comboBox3;

	private TextBox textBox11;

	private Label label17;

	private Label label18;

	private Label label19;

	private Label label20;

	private Label label21;

	private Label label22;

	private ListBox listBox4;

	private Button button5;

	private Button button6;

	private Button button7;

	private Button button8;

	private GroupBox groupBox5;

	private Label label23;

	private Label label24;

	private Button button9;

	private Button button10;

	private Button button11;

	private Button button12;

	private Button button13;

	private Label label25;

	private NumericUpDown numericUpDown1;

	private NumericUpDown secondaryValueSpinnerE;

	private NumericUpDown secondaryValueSpinnerD;

	private NumericUpDown secondaryValueSpinnerC;

	private NumericUpDown secondaryValueSpinnerB;

	private NumericUpDown secondaryValueSpinnerA;

	private NumericUpDown numericUpDown2;

	private GroupBox groupBox6;

	private Label commandDescriptionLabel;

	private NumericUpDown numericUpDown3;

	private NumericUpDown numericUpDown4;

	private NumericUpDown numericUpDown5;

	private Button button14;

	private Button button15;

	private Button button16;

	/// <summary>
	/// Holds SoundCue 0..64.
	/// </summary>
	private ComboBox frameIndexList;

	private Button button17;

	private Button button18;

	private ComboBox comboBox4;

	private Label label26;

	private Button button19;

	/// <summary>
	/// Holds TargetType 0..6.
	/// </summary>
	private ComboBox typeIndexList;

	private Label label27;

	private Button button20;

	/// <summary>
	/// Holds HitReaction 0..7.
	/// </summary>
	private ComboBox stateIndexList;

	private Label label28;

	private CheckBox checkBox3;

	private TabPage tabPage4;

	private Button button21;

	private Button button22;

	private Label label29;

	private Button button23;

	private Button button24;

	private Button button25;

	private Button button26;

	private ListBox commandListBox;

	/// <summary>
	/// Holds ScriptCommand 0..21.
	/// </summary>
	private ComboBox commandTypeCombo;

	private Label label30;

	private Label label31;

	private Button button27;

	private Button button28;

	private Button button29;

	private Button button30;

	private ListBox moveListBox;

	private Label label32;

	private TextBox moveNameBox;

	private NumericUpDown param6Spin;

	private NumericUpDown param5Spin;

	private NumericUpDown param4Spin;

	private NumericUpDown param3Spin;

	private NumericUpDown param2Spin;

	private NumericUpDown param1Spin;

	private NumericUpDown param0Spin;

	private Label transformLabel;

	private Button button31;

	private Button button32;

	private Label label33;

	private Label label34;

	private Label label35;

	private TextBox posZBox;

	private TextBox posYBox;

	private TextBox posXBox;

	private ListBox transRotListBox;

	private Label label36;

	private Label label37;

	private Label label38;

	private TextBox rotZBox;

	private TextBox rotYBox;

	private TextBox rotXBox;

	private Button button33;

	private Button button34;

	private TabPage tabPage5;

	private TabPage tabPage6;

	private Label label39;

	private GroupBox groupBox7;

	private GroupBox groupBox8;

	private NumericUpDown loopSpin;

	/// <summary>
	/// layerIndexList holds MoveMode 0..11, and phaseIndexList holds PositionMode 0..6.
	/// </summary>
	private ComboBox layerIndexList;

	private ComboBox phaseIndexList;

	private Button button35;

	private Button button36;

	private Button button37;

	private Button button38;

	/// <summary>
	/// Holds LevelId 0..53, matching itemIndexListB item for item.
	/// </summary>
	private ComboBox itemIndexList;

	private Button button39;

	private Label label40;

	private Button button40;

	private Button button41;

	private Button button42;

	private Button button43;

	private ListBox placeListBox;

	private Label label41;

	private Label label42;

	private Label label43;

	private Label label44;

	private TextBox textBox12;

	/// <summary>
	/// subtypeIndexList holds MenuIcon 0..31, and slotTypeIndexList holds BulletPattern 0..11.
	/// </summary>
	private ComboBox subtypeIndexList;

	private TextBox textBox13;

	private ComboBox slotTypeIndexList;

	private TextBox textBox14;

	/// <summary>
	/// Each label is "index/name" in MainGame2.AttackDataList order. The list is rebuilt only by
	/// FillAttackLabels.
	/// </summary>
	private ComboBox attackNameItems;

	private TextBox textBox15;

	/// <summary>
	/// Each label is "index/name" in MainGame2.MoveDataList order. The list is rebuilt only by
	/// LoadMoveLabels.
	/// </summary>
	private ComboBox moveNameItems;

	private TextBox textBox16;

	/// <summary>
	/// Holds the same 37 ObjectKind values as cameraIndexList.
	/// </summary>
	private ComboBox targetIndexList;

	private TextBox textBox17;

	private TextBox textBox18;

	private TextBox textBox19;

	private Label label45;

	private Label label46;

	private TextBox placeNameBox;

	private GroupBox groupBox9;

	private Label label47;

	private Label label48;

	private Label label49;

	private TextBox textBox20;

	private TextBox textBox21;

	private TextBox textBox22;

	private GroupBox groupBox10;

	private TextBox textBox23;

	private TextBox textBox24;

	private TextBox textBox25;

	private Label label50;

	private Label label51;

	private Label label52;

	private TextBox textBox26;

	private TextBox textBox27;

	private Label label53;

	private Label label54;

	private TextBox textBox28;

	private Button button44;

	private Button button45;

	private Button button46;

	private Button button47;

	private Button button48;

	private Button button49;

	private Button button50;

	private Button button51;

	private Label label55;

	private Label label56;

	private Label label57;

	private Button button52;

	private GroupBox groupBox11;

	private Label label58;

	private Label label59;

	private Label label60;

	private TextBox textBox29;

	private TextBox textBox30;

	private TextBox textBox31;

	private GroupBox groupBox12;

	private TextBox textBox32;

	private TextBox textBox33;

	private TextBox textBox34;

	private Label label61;

	private Label label62;

	private Label label63;

	/// <summary>
	/// Its state is copied into MainGame2.GridEnabled by OnCheckChanged.
	/// </summary>
	private CheckBox checkBox4;

	private CheckBox cameraPlaneCheck;

	private CheckBox checkBox5;

	private CheckBox checkBox6;

	private Button button53;

	private Button button54;

	private Label label64;

	private NumericUpDown numericUpDown6;

	private Button button55;

	private Label label65;

	private Button button56;

	private Button button57;

	private Button button58;

	private Button button59;

	private ListBox listBox5;

	/// <summary>
	/// Holds ObjectKind 0..36.
	/// </summary>
	private ComboBox attackIndexList;

	/// <summary>
	/// Plain move names, refilled by FillMoveNames.
	/// </summary>
	private ComboBox moveNameList;

	private NumericUpDown numericUpDown7;

	private NumericUpDown numericUpDown8;

	private NumericUpDown numericUpDown9;

	private NumericUpDown numericUpDown10;

	private NumericUpDown numericUpDown11;

	private NumericUpDown numericUpDown12;

	private NumericUpDown numericUpDown13;

	private Button button60;

	private Button button61;

	private Button button62;

	private Button button63;

	private Button button64;

	private Button button65;

	private GroupBox groupBox13;

	private Label label66;

	private Label label67;

	private Label label68;

	private TextBox textBox35;

	private TextBox textBox36;

	private TextBox textBox37;

	private GroupBox groupBox14;

	private TextBox textBox38;

	private TextBox textBox39;

	private TextBox textBox40;

	private Label label69;

	private Label label70;

	private Label label71;

	private Button button66;

	private Button button67;

	private Button button68;

	private Button button69;

	private ListBox listBox6;

	private Label label72;

	private TextBox textBox41;

	private Button button70;

	private Label label73;

	private Button button71;

	private Button button72;

	private Button button73;

	private Button button74;

	private ListBox listBox7;

	/// <summary>
	/// Holds EnemyScriptCommand 0..12.
	/// </summary>
	private ComboBox rangeIndexList;

	private Label label74;

	private CheckBox checkBox7;

	private TextBox textBox42;

	private Label label75;

	private TextBox textBox43;

	private Label label76;

	private TextBox textBox44;

	private Label label77;

	private TextBox textBox45;

	private Label label78;

	private TextBox textBox46;

	private Label label79;

	private TextBox textBox47;

	private Label label80;

	/// <summary>
	/// moveNameListB and comboBox5 are filled only by FillMoveAndAxisLists.
	/// </summary>
	private ComboBox moveNameListB;

	private ComboBox comboBox5;

	private TextBox textBox48;

	private Label label81;

	private TextBox textBox49;

	private Label label82;

	private TextBox textBox50;

	private Label label83;

	private CheckBox checkBox8;

	private TextBox textBox51;

	private Label label84;

	private TextBox textBox52;

	private Label label85;

	private TextBox textBox53;

	private Label label86;

	private Label label87;

	private NumericUpDown numericUpDown14;

	private TextBox textBox54;

	private Label label88;

	private TextBox textBox55;

	private Label label89;

	private TextBox textBox56;

	private Label label90;

	private TextBox textBox57;

	private Label label91;

	private TextBox textBox58;

	private Label label92;

	private Button button75;

	private Button button76;

	/// <summary>
	/// Holds one SceneId entry per element of MainGame2.PathDataList, as counted at construction.
	/// </summary>
	private ComboBox groupIndexList;

	private Button button77;

	private Label label93;

	private Button button78;

	private Button button79;

	private Button button80;

	private Button button81;

	private ListBox listBox8;

	private GroupBox groupBox15;

	private Label label94;

	private Label label95;

	private Label label96;

	private TextBox textBox59;

	private TextBox textBox60;

	private TextBox textBox61;

	private GroupBox groupBox16;

	private TextBox textBox62;

	private TextBox textBox63;

	private TextBox textBox64;

	private Label label97;

	private Label label98;

	private Label label99;

	/// <summary>
	/// Holds the two SplineType values, 0 and 1.
	/// </summary>
	private ComboBox flagIndexList;

	private Button button82;

	private Button button83;

	private Button button84;

	private Button button85;

	private Button button86;

	private Button button87;

	private ListBox listBox9;

	private TextBox textBox65;

	private TextBox textBox66;

	private TextBox textBox67;

	/// <summary>
	/// Holds CameraMotion 0..4.
	/// </summary>
	private ComboBox kindIndexList;

	private TextBox textBox68;

	private TextBox textBox69;

	private TextBox textBox70;

	private Label label100;

	private Label label101;

	private CheckBox checkBox9;

	private Button button88;

	private Button button89;

	private RadioButton radioButton1;

	private RadioButton radioButton2;

	private RadioButton radioButton3;

	private RadioButton radioButton4;

	private RadioButton radioButton5;

	private TextBox textBox71;

	private TextBox textBox72;

	private Button button90;

	/// <summary>
	/// Holds ObjectKind 0..36. Its SelectedIndex starts at MainGame2.DefaultMoveKind and is passed
	/// on by ApplySelectedPlacement.
	/// </summary>
	private ComboBox moveIndexList;

	/// <summary>
	/// Plain attack names, filled by FillAttackNames in the same order as attackNameListB.
	/// </summary>
	private ComboBox attackNameList;

	private Button button91;

	private Button button92;

	private Label label102;

	private TextBox textBox73;

	private GroupBox groupBox17;

	private TextBox textBox74;

	private Label label103;

	private TextBox textBox75;

	private Label label104;

	private TextBox textBox76;

	private Label label105;

	private GroupBox groupBox18;

	private TextBox textBox77;

	private Label label106;

	private TextBox textBox78;

	private Label label107;

	private TextBox textBox79;

	private Label label108;

	private Button button93;

	private Label label109;

	private ListBox listBox10;

	private Button button94;

	private Button button95;

	private Button button96;

	private VScrollBar vScrollBar11;

	private Button button97;

	private VScrollBar vScrollBar12;

	private Label label110;

	private TextBox textBox80;

	private CheckBox checkBox10;

	private CheckBox checkBox11;

	private Button button98;

	private CheckBox checkBox12;

	private Label label111;

	/// <summary>
	/// comboBox6 holds StageSection 0..40, and modeIndexList holds LoopMode 0..2.
	/// </summary>
	private ComboBox comboBox6;

	private ComboBox modeIndexList;

	private Button button99;

	private TextBox textBox81;

	private Label placeIndexLabel;

	private TextBox textBox82;

	private TextBox textBox83;

	/// <summary>
	/// Filled by FillAttackNameListB with the same names, in the same order, as attackNameList.
	/// </summary>
	private ComboBox attackNameListB;

	private Button button100;

	private Label label112;

	private Label label113;

	private Label label114;

	private Label label115;

	private Label label116;

	private Label label117;

	private Button button101;

	/// <summary>
	/// bindingIndexList and secondBindingIndexList both hold SoundEffect 0..28.
	/// </summary>
	private ComboBox bindingIndexList;

	private Label label118;

	private Button button102;

	private ComboBox secondBindingIndexList;

	private Button button103;

	private Button button104;

	private Label label119;

	private Label label120;

	private Label label121;

	private Button button105;

	private CheckBox checkBox13;

	private TextBox textBox84;

	private TextBox textBox85;

	private Button button106;

	private TextBox textBox86;

	private TextBox textBox87;

	private TextBox textBox88;

	private Button button107;

	private TextBox textBox89;

	private Label label122;

	private Label commandIndexLabel;

	private Label label123;

	private Button button108;

	private TextBox textBox90;

	private Label moveIndexLabel;

	private Label label124;

	private Button button109;

	private Button button110;

	private TextBox textBox91;

	/// <summary>
	/// A ListBox holding LevelId 0..53, in step with the itemIndexList combo box.
	/// </summary>
	private ListBox itemIndexListB;

	private Button button111;

	private TextBox textBox92;

	private TextBox textBox93;

	private TextBox textBox94;

	private Label label125;

	private Label label126;

	private Label label127;

	private CheckBox checkBox14;

	private ComboBox comboBox7;

	private Label label128;

	private CheckBox checkBox15;

	private TextBox textBox95;

	private TextBox textBox96;

	private TextBox textBox97;

	private TextBox textBox98;

	private TextBox textBox99;

	private TextBox textBox100;

	private TextBox textBox101;

	/// <summary>
	/// Holds ClearCondition 0..10.
	/// </summary>
	private ComboBox levelIndexList;

	private Label label129;

	private Label label130;

	private Label label131;

	private Label label132;

	private Label label133;

	private Label label134;

	private Label label135;

	private TextBox textBox102;

	private TextBox textBox103;

	private RadioButton radioButton6;

	private RadioButton radioButton7;

	private RadioButton radioButton8;

	private RadioButton radioButton9;

	private GroupBox groupBox19;

	private Label label136;

	private TextBox textBox104;

	private Label label137;

	private Label label138;

	private Button button112;

	private Button button113;

	private Button button114;

	private Button button115;
}
