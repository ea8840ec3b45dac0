using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class EditorForm
{
	private TextBox birthCountBox;
	private TextBox birthTypeBox;
	private TextBox enemyTypeBox;
	private TextBox moveTypeBox;
	private TextBox attackTypeBox;
	private TextBox lifeBox;
	private TextBox waitBox;
	private TextBox placeVar1Box;
	private TextBox placeVar2Box;
	private TextBox placeVar3Box;
	private TextBox placePosXBox;
	private TextBox placePosYBox;
	private TextBox placePosZBox;
	private TextBox placeRotXBox;
	private TextBox placeRotYBox;
	private TextBox placeRotZBox;
	private TextBox posAddXBox;
	private TextBox posAddYBox;
	private TextBox posAddZBox;
	private TextBox rotAddXBox;
	private TextBox rotAddYBox;
	private TextBox rotAddZBox;
	private TextBox placePosRotTextBox;
	private TextBox birthRangeStartBox;
	private TextBox birthRangeEndBox;
	private TextBox birthCountDeltaBox;
	private TextBox startFrameBox;
	private CheckBox placeCameraPlaneCheck;
	private CheckBox keepCameraAngleCheckBox;
	private CheckBox livePreviewCheck;
	private TextBox transRotTextBox;
	private TextBox commandRangeStartBox;
	private TextBox commandRangeEndBox;
	private TextBox commandDeltaBox;
	private ListBox shotSequenceListBox;
	private ListBox shotCommandListBox;
	private ListBox shotListBox;
	private CheckBox laserCheckBox;
	private TextBox shotRangeStartBox;
	private TextBox shotRangeEndBox;
	private TextBox shotDeltaBox;
	private ListBox pathkeyListBox;
	private TextBox pathPointXBox;
	private TextBox pathPointYBox;
	private TextBox pathPointZBox;
	private TextBox pathHandleXBox;
	private TextBox pathHandleYBox;
	private TextBox pathHandleZBox;
	private ListBox cameraCommandListBox;
	private TextBox cameraFrameBox;
	private TextBox cameraValue1Box;
	private TextBox cameraValue2Box;
	private TextBox cameraValue3Box;
	private TextBox cameraValue4Box;
	private TextBox cameraValue5Box;
	private TextBox cameraPosXBox;
	private TextBox cameraPosYBox;
	private TextBox cameraPosZBox;
	private TextBox zoomBox;
	private TextBox scaleBox;
	private ListBox sphereList;
	private TextBox sphereIndexBox;
	private ListBox modelBoneList;
	private TextBox meshIndexBox;
	private ComboBox collisionTypeCombo;
	private FlowLayoutPanel radiusPanel;
	private FlowLayoutPanel sizePanel;
	private FlowLayoutPanel capsuleTargetPanel;
	private TextBox radiusBox;
	private HScrollBar radiusScrollBar;
	private TrackBar radiusTrackBar;
	private TextBox offsetXBox;
	private HScrollBar offsetXScrollBar;
	private TrackBar offsetXTrackBar;
	private TextBox offsetYBox;
	private HScrollBar offsetYScrollBar;
	private TrackBar offsetYTrackBar;
	private TextBox offsetZBox;
	private HScrollBar offsetZScrollBar;
	private TrackBar offsetZTrackBar;
	private TextBox sizeXBox;
	private HScrollBar sizeXScrollBar;
	private TrackBar sizeXTrackBar;
	private TextBox sizeYBox;
	private HScrollBar sizeYScrollBar;
	private TrackBar sizeYTrackBar;
	private TextBox sizeZBox;
	private HScrollBar sizeZScrollBar;
	private TrackBar sizeZTrackBar;
	private TextBox capsuleTargetXBox;
	private HScrollBar capsuleTargetXScrollBar;
	private TrackBar capsuleTargetXTrackBar;
	private TextBox capsuleTargetYBox;
	private HScrollBar capsuleTargetYScrollBar;
	private TrackBar capsuleTargetYTrackBar;
	private TextBox capsuleTargetZBox;
	private HScrollBar capsuleTargetZScrollBar;
	private TrackBar capsuleTargetZTrackBar;
	private ListBox muzzleListBox;
	private TextBox muzzleBoneBox;
	private HScrollBar muzzleBoneScrollBar;
	private TextBox muzzleParentPartsBox;
	private HScrollBar muzzleParentPartsScrollBar;
	private TextBox muzzleOffsetXBox;
	private TextBox muzzleOffsetYBox;
	private TextBox muzzleOffsetZBox;
	private TextBox muzzleRotationXBox;
	private TextBox muzzleRotationYBox;
	private TextBox muzzleRotationZBox;
	private NumericUpDown primaryValueSpinnerA;
	private NumericUpDown primaryValueSpinnerB;
	private Label commandHelpLabel;
	private ListBox gameModeList;
	private RadioButton reactorRadio;
	private RadioButton sector1Radio;
	private RadioButton challengeRadio;
	private RadioButton endlessRadio;
	private TextBox challengeValue0Box;
	private TextBox challengeValue1Box;
	private TextBox challengeValue2Box;
	private TextBox challengeValue3Box;
	private TextBox challengeValue4Box;
	private TextBox challengeValue5Box;
	private TextBox challengeValue6Box;
	private TextBox challengeValue7Box;
	private TextBox challengeValue8Box;
	private TextBox challengeValue9Box;
	private CheckBox optionCheckBox;

	/// <summary>
	/// Six tabs, one per data area; every field is captioned with its name and every button with
	/// the handler it runs.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		this.tabControl1 = new TabControl();
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.Dock = DockStyle.Fill;
		this.SuspendLayout();

		FlowLayoutPanel page = this.AddPage(this.tabPage1 = new TabPage(), "tabPage1", "Moves");
		this.Add(page, this.moveListBox = new ListBox(), "moveListBox").SelectedIndexChanged += this.OnMoveSelectionChanged;
		this.moveListBox.Size = new Size(240, 160);
		this.Add(page, this.moveIndexLabel = new Label(), "moveIndexLabel");
		this.Add(page, this.moveNameBox = new TextBox(), "moveNameBox").KeyPress += this.OnMoveNameKeyPress;
		this.Add(page, this.moveIndexList = new ComboBox(), "moveIndexList").SelectedIndexChanged += this.SetCurrentSlot;
		this.Add(page, this.livePreviewCheck = new CheckBox(), "livePreviewCheck").CheckedChanged += this.OnLivePreviewChanged;
		this.EndRow(page);
		this.AddButton(page, this.button1 = new Button(), this.AddMove);
		this.AddButton(page, this.button2 = new Button(), this.DeleteMove);
		this.AddButton(page, this.button3 = new Button(), this.MoveMoveUp);
		this.AddButton(page, this.button4 = new Button(), this.MoveMoveDown);
		this.AddButton(page, this.button5 = new Button(), this.CopyMove);
		this.AddButton(page, this.button6 = new Button(), this.PasteMove);
		this.AddButton(page, this.button7 = new Button(), this.ResetSelectionAndSave);
		this.AddButton(page, this.button8 = new Button(), this.OnRefreshRequested);
		this.AddButton(page, this.button9 = new Button(), this.TriggerCrash);
		this.EndRow(page);
		this.Add(page, this.commandListBox = new ListBox(), "commandListBox").SelectedIndexChanged += this.OnCommandListChanged;
		this.commandListBox.Size = new Size(240, 160);
		this.Add(page, this.commandIndexLabel = new Label(), "commandIndexLabel");
		this.Add(page, this.commandTypeCombo = new ComboBox(), "commandTypeCombo").SelectedIndexChanged += this.OnCommandTypeChanged;
		this.Add(page, this.commandDescriptionLabel = new Label(), "commandDescriptionLabel");
		this.Add(page, this.transformModeCombo = new ComboBox(), "transformModeCombo");
		this.Add(page, this.transformLabel = new Label(), "transformLabel");
		this.EndRow(page);
		this.AddButton(page, this.button10 = new Button(), this.AddCommand);
		this.AddButton(page, this.button11 = new Button(), this.DeleteCommand);
		this.AddButton(page, this.button12 = new Button(), this.MoveCommandUp);
		this.AddButton(page, this.button13 = new Button(), this.MoveCommandDown);
		this.AddButton(page, this.button14 = new Button(), this.SortCommands);
		this.AddButton(page, this.button15 = new Button(), this.CopyCommand);
		this.AddButton(page, this.button16 = new Button(), this.PasteCommand);
		this.EndRow(page);
		this.AddSpin(page, this.param0Spin = new NumericUpDown(), "param0Spin").ValueChanged += this.OnParam0Changed;
		this.AddSpin(page, this.param1Spin = new NumericUpDown(), "param1Spin").ValueChanged += this.OnParam1Changed;
		this.AddSpin(page, this.param2Spin = new NumericUpDown(), "param2Spin").ValueChanged += this.OnParam2Changed;
		this.AddSpin(page, this.param3Spin = new NumericUpDown(), "param3Spin").ValueChanged += this.OnParam3Changed;
		this.AddSpin(page, this.param4Spin = new NumericUpDown(), "param4Spin").ValueChanged += this.OnParam4Changed;
		this.AddSpin(page, this.param5Spin = new NumericUpDown(), "param5Spin").ValueChanged += this.OnParam5Changed;
		this.AddSpin(page, this.param6Spin = new NumericUpDown(), "param6Spin").ValueChanged += this.OnParam6Changed;
		this.AddSpin(page, this.loopSpin = new NumericUpDown(), "loopSpin").ValueChanged += this.OnLoopChanged;
		this.Add(page, this.cameraPlaneCheck = new CheckBox(), "cameraPlaneCheck").CheckedChanged += this.OnCameraPlaneChanged;
		this.EndRow(page);
		this.AddSpin(page, this.secondaryValueSpinnerA = new NumericUpDown(), "secondaryValueSpinnerA");
		this.AddSpin(page, this.secondaryValueSpinnerB = new NumericUpDown(), "secondaryValueSpinnerB");
		this.AddSpin(page, this.secondaryValueSpinnerC = new NumericUpDown(), "secondaryValueSpinnerC");
		this.AddSpin(page, this.secondaryValueSpinnerD = new NumericUpDown(), "secondaryValueSpinnerD");
		this.AddSpin(page, this.secondaryValueSpinnerE = new NumericUpDown(), "secondaryValueSpinnerE");
		this.EndRow(page);
		this.Add(page, this.phaseIndexList = new ComboBox(), "phaseIndexList").SelectedIndexChanged += this.OnTypeOneModeChanged;
		this.Add(page, this.layerIndexList = new ComboBox(), "layerIndexList").SelectedIndexChanged += this.OnTypeTwoModeChanged;
		this.Add(page, this.attackNameList = new ComboBox(), "attackNameList").SelectedIndexChanged += this.HandleMovementParam1Changed;
		this.Add(page, this.comboBox6 = new ComboBox(), "comboBox6").SelectedIndexChanged += this.HandleEnemyParam1Changed;
		this.Add(page, this.modeIndexList = new ComboBox(), "modeIndexList").SelectedIndexChanged += this.HandleEnemyParam2Changed;
		this.Add(page, this.bindingIndexList = new ComboBox(), "bindingIndexList").SelectedIndexChanged += this.HandleCommandParam1Changed;
		this.AddButton(page, this.button17 = new Button(), this.ApplyCommandTarget);
		this.AddButton(page, this.button18 = new Button(), this.RefreshSelectionPanels);
		this.EndRow(page);
		this.Add(page, this.transRotListBox = new ListBox(), "transRotListBox").SelectedIndexChanged += this.OnTransRotSelectionChanged;
		this.transRotListBox.Size = new Size(320, 120);
		this.Add(page, this.posXBox = new TextBox(), "posXBox").TextChanged += this.OnPosXTextChanged;
		this.posXBox.KeyPress += this.OnPosXKeyPress;
		this.Add(page, this.posYBox = new TextBox(), "posYBox").TextChanged += this.OnPosYTextChanged;
		this.posYBox.KeyPress += this.OnPosYKeyPress;
		this.Add(page, this.posZBox = new TextBox(), "posZBox").TextChanged += this.OnPosZTextChanged;
		this.posZBox.KeyPress += this.OnPosZKeyPress;
		this.Add(page, this.rotXBox = new TextBox(), "rotXBox").TextChanged += this.OnRotXTextChanged;
		this.rotXBox.KeyPress += this.OnRotXKeyPress;
		this.Add(page, this.rotYBox = new TextBox(), "rotYBox").TextChanged += this.OnRotYTextChanged;
		this.rotYBox.KeyPress += this.OnRotYKeyPress;
		this.Add(page, this.rotZBox = new TextBox(), "rotZBox").TextChanged += this.OnRotZTextChanged;
		this.rotZBox.KeyPress += this.OnRotZKeyPress;
		this.EndRow(page);
		this.AddButton(page, this.button19 = new Button(), this.AddTransRot);
		this.AddButton(page, this.button20 = new Button(), this.DeleteTransRot);
		this.AddButton(page, this.button21 = new Button(), this.MoveTransRotUp);
		this.AddButton(page, this.button22 = new Button(), this.MoveTransRotDown);
		this.AddButton(page, this.button23 = new Button(), this.CopyTransRot);
		this.AddButton(page, this.button24 = new Button(), this.PasteTransRot);
		this.Add(page, this.transRotTextBox = new TextBox(), "transRotTextBox");
		this.AddButton(page, this.button25 = new Button(), this.ParseTransRotText);
		this.EndRow(page);
		this.Add(page, this.commandRangeStartBox = new TextBox(), "commandRangeStartBox");
		this.Add(page, this.commandRangeEndBox = new TextBox(), "commandRangeEndBox");
		this.Add(page, this.commandDeltaBox = new TextBox(), "commandDeltaBox");
		this.AddButton(page, this.button26 = new Button(), this.AddToCommandParamRange);

		page = this.AddPage(this.tabPage2 = new TabPage(), "tabPage2", "Placements");
		this.Add(page, this.itemIndexList = new ComboBox(), "itemIndexList").SelectedIndexChanged += this.OnPlaceGroupChanged;
		this.Add(page, this.placeListBox = new ListBox(), "placeListBox").SelectedIndexChanged += this.OnPlaceListChanged;
		this.placeListBox.Size = new Size(260, 200);
		this.Add(page, this.placeIndexLabel = new Label(), "placeIndexLabel");
		this.EndRow(page);
		this.AddButton(page, this.button27 = new Button(), this.AddPlace);
		this.AddButton(page, this.button28 = new Button(), this.DeletePlace);
		this.AddButton(page, this.button29 = new Button(), this.MovePlaceUp);
		this.AddButton(page, this.button30 = new Button(), this.MovePlaceDown);
		this.AddButton(page, this.button31 = new Button(), this.SortPlacements);
		this.AddButton(page, this.button32 = new Button(), this.ResetPlacementSelection);
		this.AddButton(page, this.button33 = new Button(), this.OnCopyPlacementClicked);
		this.AddButton(page, this.button34 = new Button(), this.OnPastePlacementClicked);
		this.AddButton(page, this.button35 = new Button(), this.CopyPlacementData);
		this.AddButton(page, this.button36 = new Button(), this.PastePlacementData);
		this.EndRow(page);
		this.Add(page, this.placeNameBox = new TextBox(), "placeNameBox").TextChanged += this.OnNameChanged;
		this.placeNameBox.KeyPress += this.OnPlaceNameKeyPress;
		this.Add(page, this.birthCountBox = new TextBox(), "birthCountBox").TextChanged += this.OnBirthCountChanged;
		this.Add(page, this.birthTypeBox = new TextBox(), "birthTypeBox").TextChanged += this.OnBirthTypeChanged;
		this.Add(page, this.enemyTypeBox = new TextBox(), "enemyTypeBox").TextChanged += this.OnEnemyTypeChanged;
		this.Add(page, this.moveTypeBox = new TextBox(), "moveTypeBox").TextChanged += this.OnMoveTypeChanged;
		this.Add(page, this.attackTypeBox = new TextBox(), "attackTypeBox").TextChanged += this.OnAttackTypeChanged;
		this.Add(page, this.lifeBox = new TextBox(), "lifeBox").TextChanged += this.OnLifeChanged;
		this.Add(page, this.waitBox = new TextBox(), "waitBox").TextChanged += this.OnWaitChanged;
		this.EndRow(page);
		this.Add(page, this.targetIndexList = new ComboBox(), "targetIndexList").SelectedIndexChanged += this.OnEnemyTypeSelected;
		this.Add(page, this.moveNameItems = new ComboBox(), "moveNameItems").SelectedIndexChanged += this.OnMoveTypeSelected;
		this.Add(page, this.attackNameItems = new ComboBox(), "attackNameItems").SelectedIndexChanged += this.OnAttackTypeSelected;
		this.EndRow(page);
		this.Add(page, this.placeVar1Box = new TextBox(), "placeVar1Box").TextChanged += this.HandlePlacementVar1Changed;
		this.Add(page, this.slotTypeIndexList = new ComboBox(), "slotTypeIndexList").SelectedIndexChanged += this.HandlePlacementVar1ComboChanged;
		this.Add(page, this.placeVar2Box = new TextBox(), "placeVar2Box").TextChanged += this.HandlePlacementVar2Changed;
		this.Add(page, this.subtypeIndexList = new ComboBox(), "subtypeIndexList").SelectedIndexChanged += this.HandlePlacementVar2ComboChanged;
		this.Add(page, this.placeVar3Box = new TextBox(), "placeVar3Box").TextChanged += this.HandlePlacementVar3Changed;
		this.EndRow(page);
		this.Add(page, this.placePosXBox = new TextBox(), "placePosXBox").TextChanged += this.OnPosXChanged;
		this.Add(page, this.placePosYBox = new TextBox(), "placePosYBox").TextChanged += this.OnPosYChanged;
		this.Add(page, this.placePosZBox = new TextBox(), "placePosZBox").TextChanged += this.OnPosZChanged;
		this.Add(page, this.placeRotXBox = new TextBox(), "placeRotXBox").TextChanged += this.OnRotXChanged;
		this.Add(page, this.placeRotYBox = new TextBox(), "placeRotYBox").TextChanged += this.OnRotYChanged;
		this.Add(page, this.placeRotZBox = new TextBox(), "placeRotZBox").TextChanged += this.OnRotZChanged;
		this.Add(page, this.placePosRotTextBox = new TextBox(), "placePosRotTextBox");
		this.AddButton(page, this.button37 = new Button(), this.ParsePlacementPosRot);
		this.EndRow(page);
		this.Add(page, this.posAddXBox = new TextBox(), "posAddXBox").TextChanged += this.OnPosAddXChanged;
		this.Add(page, this.posAddYBox = new TextBox(), "posAddYBox").TextChanged += this.OnPosAddYChanged;
		this.Add(page, this.posAddZBox = new TextBox(), "posAddZBox").TextChanged += this.OnPosAddZChanged;
		this.Add(page, this.rotAddXBox = new TextBox(), "rotAddXBox").TextChanged += this.OnRotAddXChanged;
		this.Add(page, this.rotAddYBox = new TextBox(), "rotAddYBox").TextChanged += this.OnRotAddYChanged;
		this.Add(page, this.rotAddZBox = new TextBox(), "rotAddZBox").TextChanged += this.OnRotAddZChanged;
		this.EndRow(page);
		this.Add(page, this.placeCameraPlaneCheck = new CheckBox(), "placeCameraPlaneCheck").CheckedChanged += this.OnCameraPlaneChanged2;
		this.Add(page, this.keepCameraAngleCheckBox = new CheckBox(), "keepCameraAngleCheckBox").CheckedChanged += this.HandlePlacementKeepCameraAngleChanged;
		this.Add(page, this.birthRangeStartBox = new TextBox(), "birthRangeStartBox");
		this.Add(page, this.birthRangeEndBox = new TextBox(), "birthRangeEndBox");
		this.Add(page, this.birthCountDeltaBox = new TextBox(), "birthCountDeltaBox");
		this.AddButton(page, this.button38 = new Button(), this.ApplyBirthCountRange);
		this.EndRow(page);
		this.Add(page, this.startFrameBox = new TextBox(), "startFrameBox").Text = "0";
		this.startFrameBox.TextChanged += this.OnStartFrameChanged;
		this.AddButton(page, this.button39 = new Button(), this.OnPlayClicked);
		this.AddButton(page, this.button40 = new Button(), this.OnStopClicked);
		this.AddButton(page, this.button41 = new Button(), this.EnterPlaybackMode);
		this.AddButton(page, this.button42 = new Button(), this.SpawnPlacedData);
		this.AddButton(page, this.button43 = new Button(), this.OnRefreshClicked);
		this.AddButton(page, this.button44 = new Button(), this.RebuildLevelData);

		page = this.AddPage(this.tabPage3 = new TabPage(), "tabPage3", "Attacks");
		this.Add(page, this.shotSequenceListBox = new ListBox(), "shotSequenceListBox").SelectedIndexChanged += this.OnShotSequenceSelected;
		this.shotSequenceListBox.Size = new Size(240, 160);
		this.Add(page, this.shotCommandListBox = new ListBox(), "shotCommandListBox").SelectedIndexChanged += this.OnShotCommandSelected;
		this.shotCommandListBox.Size = new Size(240, 160);
		this.Add(page, this.shotListBox = new ListBox(), "shotListBox").SelectedIndexChanged += this.OnShotSelected;
		this.shotListBox.Size = new Size(60, 160);
		this.Add(page, this.laserCheckBox = new CheckBox(), "laserCheckBox").CheckedChanged += this.HandleLaserCheckChanged;
		this.EndRow(page);
		this.Add(page, this.attackIndexList = new ComboBox(), "attackIndexList").SelectedIndexChanged += this.HandleShotParam1Changed;
		this.Add(page, this.moveNameList = new ComboBox(), "moveNameList").SelectedIndexChanged += this.HandleShotParam2Changed;
		this.Add(page, this.attackNameListB = new ComboBox(), "attackNameListB").SelectedIndexChanged += this.HandleShotParam3Changed;
		this.Add(page, this.secondBindingIndexList = new ComboBox(), "secondBindingIndexList").SelectedIndexChanged += this.HandleShotTargetChanged;
		this.EndRow(page);
		this.AddButton(page, this.button45 = new Button(), this.ApplyShotTarget);
		this.AddButton(page, this.button46 = new Button(), this.RefreshAllPanels);
		this.AddButton(page, this.button47 = new Button(), this.SortShotCommands);
		this.AddButton(page, this.button48 = new Button(), this.ReloadPreviewPanels);
		this.EndRow(page);
		this.Add(page, this.shotRangeStartBox = new TextBox(), "shotRangeStartBox");
		this.Add(page, this.shotRangeEndBox = new TextBox(), "shotRangeEndBox");
		this.Add(page, this.shotDeltaBox = new TextBox(), "shotDeltaBox");
		this.AddButton(page, this.button49 = new Button(), this.AddToShotParamRange);
		this.EndRow(page);
		this.Add(page, this.frameIndexList = new ComboBox(), "frameIndexList");
		this.Add(page, this.typeIndexList = new ComboBox(), "typeIndexList");
		this.Add(page, this.stateIndexList = new ComboBox(), "stateIndexList");
		this.Add(page, this.rangeIndexList = new ComboBox(), "rangeIndexList");

		page = this.AddPage(this.tabPage4 = new TabPage(), "tabPage4", "Camera paths");
		this.Add(page, this.groupIndexList = new ComboBox(), "groupIndexList").SelectedIndexChanged += this.OnPathSelected;
		this.Add(page, this.flagIndexList = new ComboBox(), "flagIndexList").SelectedIndexChanged += this.HandlePathTypeChanged;
		this.EndRow(page);
		this.Add(page, this.pathkeyListBox = new ListBox(), "pathkeyListBox").SelectedIndexChanged += this.OnPathkeySelected;
		this.pathkeyListBox.Size = new Size(320, 120);
		this.AddButton(page, this.button50 = new Button(), this.HandlePathkeyListRefresh);
		this.Add(page, this.pathPointXBox = new TextBox(), "pathPointXBox").TextChanged += this.HandlePathPointXChanged;
		this.Add(page, this.pathPointYBox = new TextBox(), "pathPointYBox").TextChanged += this.HandlePathPointYChanged;
		this.Add(page, this.pathPointZBox = new TextBox(), "pathPointZBox").TextChanged += this.HandlePathPointZChanged;
		this.Add(page, this.pathHandleXBox = new TextBox(), "pathHandleXBox").TextChanged += this.HandlePathHandleXChanged;
		this.Add(page, this.pathHandleYBox = new TextBox(), "pathHandleYBox").TextChanged += this.HandlePathHandleYChanged;
		this.Add(page, this.pathHandleZBox = new TextBox(), "pathHandleZBox").TextChanged += this.HandlePathHandleZChanged;
		this.AddButton(page, this.button51 = new Button(), this.ApplyPathHandleFromFields);
		this.EndRow(page);
		this.Add(page, this.cameraCommandListBox = new ListBox(), "cameraCommandListBox").SelectedIndexChanged += this.HandleCameraSelectionChanged;
		this.cameraCommandListBox.Size = new Size(240, 160);
		this.Add(page, this.kindIndexList = new ComboBox(), "kindIndexList").SelectedIndexChanged += this.HandleCameraCommandTypeChanged;
		this.Add(page, this.cameraFrameBox = new TextBox(), "cameraFrameBox").TextChanged += this.HandleCameraFrameChanged;
		this.Add(page, this.cameraValue1Box = new TextBox(), "cameraValue1Box").TextChanged += this.HandleCameraValue1Changed;
		this.Add(page, this.cameraValue2Box = new TextBox(), "cameraValue2Box").TextChanged += this.HandleCameraValue2Changed;
		this.Add(page, this.cameraValue3Box = new TextBox(), "cameraValue3Box").TextChanged += this.HandleCameraValue3Changed;
		this.Add(page, this.cameraValue4Box = new TextBox(), "cameraValue4Box").TextChanged += this.HandleCameraValue4Changed;
		this.Add(page, this.cameraValue5Box = new TextBox(), "cameraValue5Box").TextChanged += this.HandleCameraValue5Changed;
		this.EndRow(page);
		this.AddButton(page, this.button52 = new Button(), this.InsertCameraCommand);
		this.AddButton(page, this.button53 = new Button(), this.RemoveCameraCommand);
		this.AddButton(page, this.button54 = new Button(), this.CopyCameraCommand);
		this.AddButton(page, this.button55 = new Button(), this.PasteCameraCommand);
		this.AddButton(page, this.button56 = new Button(), this.MoveCameraCommandUp);
		this.AddButton(page, this.button57 = new Button(), this.MoveCameraCommandDown);
		this.AddButton(page, this.button58 = new Button(), this.HandleRunClick);
		this.EndRow(page);
		this.Add(page, this.cameraPosXBox = new TextBox(), "cameraPosXBox").TextChanged += this.SetCameraPositionX;
		this.Add(page, this.cameraPosYBox = new TextBox(), "cameraPosYBox").TextChanged += this.SetCameraPositionY;
		this.Add(page, this.cameraPosZBox = new TextBox(), "cameraPosZBox").TextChanged += this.SetCameraPositionZ;
		this.Add(page, this.zoomBox = new TextBox(), "zoomBox");
		this.AddButton(page, this.button59 = new Button(), this.ZoomCameraToValue);
		this.Add(page, this.scaleBox = new TextBox(), "scaleBox");
		this.AddButton(page, this.button60 = new Button(), this.ApplyScaleFromText);

		page = this.AddPage(this.tabPage5 = new TabPage(), "tabPage5", "Models");
		this.Add(page, this.cameraIndexList = new ComboBox(), "cameraIndexList").SelectionChangeCommitted += this.OnBoneSetSelected;
		this.AddButton(page, this.button61 = new Button(), this.RefreshTransRotPanel);
		this.EndRow(page);
		this.Add(page, this.sphereList = new ListBox(), "sphereList").SelectedIndexChanged += this.OnBoneSelected;
		this.sphereList.Size = new Size(200, 140);
		this.Add(page, this.sphereIndexBox = new TextBox(), "sphereIndexBox");
		this.Add(page, this.modelBoneList = new ListBox(), "modelBoneList").SelectedIndexChanged += this.OnBoneNameSelected;
		this.modelBoneList.Size = new Size(200, 140);
		this.Add(page, this.meshIndexBox = new TextBox(), "meshIndexBox");
		this.EndRow(page);
		this.AddButton(page, this.button62 = new Button(), this.OnAddBoneClicked);
		this.AddButton(page, this.button63 = new Button(), this.OnRemoveBoneClicked);
		this.AddButton(page, this.button64 = new Button(), this.OnMoveBoneUpClicked);
		this.AddButton(page, this.button65 = new Button(), this.OnMoveBoneDownClicked);
		this.Add(page, this.collisionTypeCombo = new ComboBox(), "collisionTypeCombo").Items.AddRange(new object[] { 0, 1, 2, 3, 4 });
		this.collisionTypeCombo.SelectedIndexChanged += this.OnCollisionTypeChanged;
		this.EndRow(page);
		this.AddGroup(page, this.radiusPanel = new FlowLayoutPanel(), "radiusPanel");
		this.AddSlider(this.radiusPanel, this.radiusBox = new TextBox(), this.radiusScrollBar = new HScrollBar(), this.radiusTrackBar = new TrackBar(), "radius", this.OnRadiusChanged, this.OnRadiusScrolled, this.OnRadiusTrackChanged);
		FlowLayoutPanel offsetPanel = this.AddGroup(page, new FlowLayoutPanel(), "offsetPanel");
		this.AddSlider(offsetPanel, this.offsetXBox = new TextBox(), this.offsetXScrollBar = new HScrollBar(), this.offsetXTrackBar = new TrackBar(), "offsetX", this.OnOffsetXChanged, this.OnOffsetXScrolled, this.OnOffsetXTrackChanged);
		this.AddSlider(offsetPanel, this.offsetYBox = new TextBox(), this.offsetYScrollBar = new HScrollBar(), this.offsetYTrackBar = new TrackBar(), "offsetY", this.OnOffsetYChanged, this.OnOffsetYScrolled, this.OnOffsetYTrackChanged);
		this.AddSlider(offsetPanel, this.offsetZBox = new TextBox(), this.offsetZScrollBar = new HScrollBar(), this.offsetZTrackBar = new TrackBar(), "offsetZ", this.OnOffsetZChanged, this.OnOffsetZScrolled, this.OnOffsetZTrackChanged);
		this.EndRow(page);
		this.AddGroup(page, this.sizePanel = new FlowLayoutPanel(), "sizePanel");
		this.AddSlider(this.sizePanel, this.sizeXBox = new TextBox(), this.sizeXScrollBar = new HScrollBar(), this.sizeXTrackBar = new TrackBar(), "sizeX", this.OnSizeXChanged, this.OnSizeXScrolled, this.OnSizeXTrackChanged);
		this.AddSlider(this.sizePanel, this.sizeYBox = new TextBox(), this.sizeYScrollBar = new HScrollBar(), this.sizeYTrackBar = new TrackBar(), "sizeY", this.OnSizeYChanged, this.OnSizeYScrolled, this.OnSizeYTrackChanged);
		this.AddSlider(this.sizePanel, this.sizeZBox = new TextBox(), this.sizeZScrollBar = new HScrollBar(), this.sizeZTrackBar = new TrackBar(), "sizeZ", this.OnSizeZChanged, this.OnSizeZScrolled, this.OnSizeZTrackChanged);
		this.AddGroup(page, this.capsuleTargetPanel = new FlowLayoutPanel(), "capsuleTargetPanel");
		this.AddSlider(this.capsuleTargetPanel, this.capsuleTargetXBox = new TextBox(), this.capsuleTargetXScrollBar = new HScrollBar(), this.capsuleTargetXTrackBar = new TrackBar(), "capsuleTargetX", this.OnCapsuleTargetXChanged, this.OnCapsuleTargetXScrolled, this.OnCapsuleTargetXTrackChanged);
		this.AddSlider(this.capsuleTargetPanel, this.capsuleTargetYBox = new TextBox(), this.capsuleTargetYScrollBar = new HScrollBar(), this.capsuleTargetYTrackBar = new TrackBar(), "capsuleTargetY", this.OnCapsuleTargetYChanged, this.OnCapsuleTargetYScrolled, this.OnCapsuleTargetYTrackChanged);
		this.AddSlider(this.capsuleTargetPanel, this.capsuleTargetZBox = new TextBox(), this.capsuleTargetZScrollBar = new HScrollBar(), this.capsuleTargetZTrackBar = new TrackBar(), "capsuleTargetZ", this.OnCapsuleTargetZChanged, this.OnCapsuleTargetZScrolled, this.OnCapsuleTargetZTrackChanged);
		this.EndRow(page);
		this.Add(page, this.muzzleListBox = new ListBox(), "muzzleListBox").SelectedIndexChanged += this.HandleMuzzleSelectionChanged;
		this.AddButton(page, this.button66 = new Button(), this.InsertMuzzle);
		this.AddButton(page, this.button67 = new Button(), this.RemoveMuzzle);
		this.AddButton(page, this.button68 = new Button(), this.MoveMuzzleUp);
		this.AddButton(page, this.button69 = new Button(), this.MoveMuzzleDown);
		this.AddButton(page, this.button70 = new Button(), this.HandleMuzzleFocus);
		this.Add(page, this.muzzleBoneBox = new TextBox(), "muzzleBoneBox").TextChanged += this.HandleMuzzleBoneIndexChanged;
		this.Add(page, this.muzzleBoneScrollBar = new HScrollBar(), "muzzleBoneScrollBar").Scroll += this.HandleMuzzleBoneScroll;
		this.muzzleBoneScrollBar.Maximum = 255;
		this.Add(page, this.muzzleParentPartsBox = new TextBox(), "muzzleParentPartsBox").TextChanged += this.HandleMuzzleParentPartsIndexChanged;
		this.Add(page, this.muzzleParentPartsScrollBar = new HScrollBar(), "muzzleParentPartsScrollBar").Scroll += this.HandleMuzzleParentPartsScroll;
		this.muzzleParentPartsScrollBar.Maximum = 49;
		this.EndRow(page);
		this.Add(page, this.muzzleOffsetXBox = new TextBox(), "muzzleOffsetXBox").TextChanged += this.HandleMuzzleOffsetXChanged;
		this.Add(page, this.muzzleOffsetYBox = new TextBox(), "muzzleOffsetYBox").TextChanged += this.HandleMuzzleOffsetYChanged;
		this.Add(page, this.muzzleOffsetZBox = new TextBox(), "muzzleOffsetZBox").TextChanged += this.HandleMuzzleOffsetZChanged;
		this.Add(page, this.muzzleRotationXBox = new TextBox(), "muzzleRotationXBox").TextChanged += this.HandleMuzzleRotationXChanged;
		this.Add(page, this.muzzleRotationYBox = new TextBox(), "muzzleRotationYBox").TextChanged += this.HandleMuzzleRotationYChanged;
		this.Add(page, this.muzzleRotationZBox = new TextBox(), "muzzleRotationZBox").TextChanged += this.HandleMuzzleRotationZChanged;
		this.EndRow(page);
		this.AddSpin(page, this.primaryValueSpinnerA = new NumericUpDown(), "primaryValueSpinnerA");
		this.AddSpin(page, this.primaryValueSpinnerB = new NumericUpDown(), "primaryValueSpinnerB");
		this.Add(page, this.commandHelpLabel = new Label(), "commandHelpLabel");

		page = this.AddPage(this.tabPage6 = new TabPage(), "tabPage6", "Game mode");
		this.Add(page, this.gameModeList = new ListBox(), "gameModeList").Items.AddRange(new object[] { StageGroup.REACTOR, StageGroup.SECTOR1, StageGroup.CHALLENGE, StageGroup.ENDLESS });
		this.gameModeList.SelectedIndexChanged += this.HandleGameModeChanged;
		FlowLayoutPanel modePanel = this.AddGroup(page, new FlowLayoutPanel(), "modePanel");
		this.Add(modePanel, this.reactorRadio = new RadioButton(), "reactorRadio").CheckedChanged += this.HandleModeChanged1;
		this.Add(modePanel, this.sector1Radio = new RadioButton(), "sector1Radio").CheckedChanged += this.HandleModeChanged2;
		this.Add(modePanel, this.challengeRadio = new RadioButton(), "challengeRadio").CheckedChanged += this.HandleModeChanged3;
		this.Add(modePanel, this.endlessRadio = new RadioButton(), "endlessRadio").CheckedChanged += this.HandleModeChanged4;
		this.EndRow(page);
		this.Add(page, this.itemIndexListB = new ListBox(), "itemIndexListB").SelectedIndexChanged += this.HandleStageSelected;
		this.itemIndexListB.Size = new Size(260, 200);
		this.Add(page, this.levelIndexList = new ComboBox(), "levelIndexList").SelectedIndexChanged += this.HandleChallengeVar3ComboChanged;
		this.EndRow(page);
		this.Add(page, this.challengeValue0Box = new TextBox(), "challengeValue0Box").TextChanged += this.SetChallengeValue0;
		this.Add(page, this.challengeValue1Box = new TextBox(), "challengeValue1Box").TextChanged += this.SetChallengeValue1;
		this.Add(page, this.challengeValue2Box = new TextBox(), "challengeValue2Box").TextChanged += this.SetChallengeValue2;
		this.Add(page, this.challengeValue3Box = new TextBox(), "challengeValue3Box").TextChanged += this.SetChallengeValue3;
		this.Add(page, this.challengeValue4Box = new TextBox(), "challengeValue4Box").TextChanged += this.SetChallengeValue4;
		this.Add(page, this.challengeValue5Box = new TextBox(), "challengeValue5Box").TextChanged += this.SetChallengeValue5;
		this.Add(page, this.challengeValue6Box = new TextBox(), "challengeValue6Box").TextChanged += this.SetChallengeValue6;
		this.Add(page, this.challengeValue7Box = new TextBox(), "challengeValue7Box").TextChanged += this.SetChallengeValue7;
		this.Add(page, this.challengeValue8Box = new TextBox(), "challengeValue8Box").TextChanged += this.SetChallengeValue8;
		this.Add(page, this.challengeValue9Box = new TextBox(), "challengeValue9Box").TextChanged += this.SetChallengeValue9;
		this.AddButton(page, this.button71 = new Button(), this.CaptureStageSnapshot);
		this.AddButton(page, this.button72 = new Button(), this.RestoreStageSnapshot);
		this.EndRow(page);
		this.Add(page, this.optionCheckBox = new CheckBox(), "optionCheckBox").CheckedChanged += this.SetAboFromCheckbox;
		this.Add(page, this.checkBox4 = new CheckBox(), "checkBox4").CheckedChanged += this.OnCheckChanged;
		this.Add(page, this.checkBox5 = new CheckBox(), "checkBox5").CheckedChanged += this.ToggleDisplayFlag;
		this.AddButton(page, this.button73 = new Button(), this.OnFlagEnabled);
		this.AddButton(page, this.button74 = new Button(), this.OnFlagDisabled);
		this.EndRow(page);
		FlowLayoutPanel stepPanel = this.AddGroup(page, new FlowLayoutPanel(), "stepPanel");
		this.AddChoice(stepPanel, this.radioButton1 = new RadioButton(), "radioButton1", this.SetStepToOne).Checked = true;
		this.AddChoice(stepPanel, this.radioButton2 = new RadioButton(), "radioButton2", this.SetStepToFive);
		this.AddChoice(stepPanel, this.radioButton3 = new RadioButton(), "radioButton3", this.SetStepToTenth);
		this.AddChoice(stepPanel, this.radioButton4 = new RadioButton(), "radioButton4", this.SetStepToHundredth);
		this.AddChoice(stepPanel, this.radioButton5 = new RadioButton(), "radioButton5", this.SetStepToThousandth);

		foreach (TextBox box in new TextBox[] { this.posXBox, this.posYBox, this.posZBox, this.rotXBox, this.rotYBox, this.rotZBox, this.placePosXBox, this.placePosYBox, this.placePosZBox, this.placeRotXBox, this.placeRotYBox, this.placeRotZBox, this.posAddXBox, this.posAddYBox, this.posAddZBox, this.rotAddXBox, this.rotAddYBox, this.rotAddZBox, this.pathPointXBox, this.pathPointYBox, this.pathPointZBox, this.pathHandleXBox, this.pathHandleYBox, this.pathHandleZBox, this.cameraValue1Box, this.cameraValue2Box, this.cameraValue3Box, this.cameraValue4Box, this.cameraValue5Box, this.muzzleOffsetXBox, this.muzzleOffsetYBox, this.muzzleOffsetZBox, this.muzzleRotationXBox, this.muzzleRotationYBox, this.muzzleRotationZBox })
		{
			box.MouseMove += this.HandleFloatFieldMouse;
		}
		foreach (TextBox box in new TextBox[] { this.birthCountBox, this.birthTypeBox, this.enemyTypeBox, this.moveTypeBox, this.attackTypeBox, this.lifeBox, this.waitBox, this.placeVar1Box, this.placeVar2Box, this.placeVar3Box, this.cameraFrameBox, this.muzzleBoneBox, this.muzzleParentPartsBox })
		{
			box.MouseMove += this.HandleIntFieldMouse;
		}

		foreach (TabPage tab in this.tabControl1.TabPages)
		{
			tab.Controls[0].ResumeLayout(false);
		}
		this.Controls.Add(this.tabControl1);
		this.ClientSize = new Size(1000, 720);
		this.Name = "EditorForm";
		this.Text = "EditorForm";
		this.FormClosed += this.OnFormClosed;
		this.ResumeLayout(false);
	}

	private FlowLayoutPanel AddPage(TabPage page, string name, string text)
	{
		FlowLayoutPanel panel = new FlowLayoutPanel();
		panel.SuspendLayout();
		panel.Dock = DockStyle.Fill;
		panel.AutoScroll = true;
		page.Name = name;
		page.Text = text;
		page.Controls.Add(panel);
		this.tabControl1.TabPages.Add(page);
		return panel;
	}

	private FlowLayoutPanel AddGroup(Control parent, FlowLayoutPanel group, string name)
	{
		group.Name = name;
		group.AutoSize = true;
		group.BorderStyle = BorderStyle.FixedSingle;
		parent.Controls.Add(group);
		return group;
	}

	/// <summary>
	/// Adds control captioned with name, which is also its Name. Pick lists only pick.
	/// </summary>
	private T Add<T>(Control parent, T control, string name) where T : Control
	{
		Label caption = new Label();
		caption.AutoSize = true;
		caption.Text = name;
		control.Name = name;
		if (control is ComboBox)
		{
			((ComboBox)(object)control).DropDownStyle = ComboBoxStyle.DropDownList;
		}
		parent.Controls.Add(caption);
		parent.Controls.Add(control);
		return control;
	}

	private NumericUpDown AddSpin(Control parent, NumericUpDown spin, string name)
	{
		spin.Minimum = -100000;
		spin.Maximum = 100000;
		return this.Add(parent, spin, name);
	}

	/// <summary>
	/// A collision value edited by text, scroll bar and track bar (name + "Box", "ScrollBar",
	/// "TrackBar").
	/// </summary>
	private void AddSlider(Control parent, TextBox box, HScrollBar scroll, TrackBar track, string name, EventHandler changed, ScrollEventHandler scrolled, EventHandler trackChanged)
	{
		scroll.Minimum = -10000;
		scroll.Maximum = 10000;
		scroll.Width = 120;
		track.Minimum = -10000;
		track.Maximum = 10000;
		track.TickStyle = TickStyle.None;
		this.Add(parent, box, name + "Box").TextChanged += changed;
		this.Add(parent, scroll, name + "ScrollBar").Scroll += scrolled;
		this.Add(parent, track, name + "TrackBar").ValueChanged += trackChanged;
		((FlowLayoutPanel)parent).SetFlowBreak(track, true);
	}

	/// <summary>
	/// A button captioned with the name of the handler it runs.
	/// </summary>
	private void AddButton(Control parent, Button button, EventHandler click)
	{
		button.AutoSize = true;
		button.Text = click.Method.Name;
		button.Click += click;
		parent.Controls.Add(button);
	}

	/// <summary>
	/// A radio button captioned, like a button, with the handler its click runs.
	/// </summary>
	private RadioButton AddChoice(Control parent, RadioButton radio, string name, EventHandler click)
	{
		radio.Name = name;
		radio.AutoSize = true;
		radio.Text = click.Method.Name;
		radio.Click += click;
		parent.Controls.Add(radio);
		return radio;
	}

	private void EndRow(FlowLayoutPanel panel)
	{
		panel.SetFlowBreak(panel.Controls[panel.Controls.Count - 1], true);
	}
}
