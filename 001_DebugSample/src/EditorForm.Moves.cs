/*
 * Edits two shared data sets held on MainGame2 through a Windows Forms editor. The first is
 * MoveDataList, where each move holds a list of timed commands and each command holds seven
 * params, a loop count, a camera-plane flag and a list of position/rotation keys. The second is
 * PlaceDataList, where each group holds spawn entries. The form keeps its place in each level in
 * the fields selectedIndex, selectedCommandIndex, selectedTransRotIndex, selectedPlaceGroupIndex
 * and selectedPlaceIndex, and most handlers edit the entry at those indices, rebuild the matching
 * list box text and then restore the selection that rebuilding cleared. Many change handlers act
 * only when their own control has focus, so filling controls from code does not write back, and
 * the code calls SelectMove, SelectCommand or UpdatePlaceIndexLabel itself after setting a
 * selection. When live preview is on, structural edits pass the selected move and moveIndexList's
 * selection to MainGame2.PreviewMove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Pipeline;

public sealed partial class EditorForm : Form
{
	/// <summary>
	/// Rebuilds the command list box for the move selected in moveListBox, one entry per command in
	/// list order, so list box index i is command i. Each entry starts with param[0], the time,
	/// then the ScriptCommand name of the type. Types 1, 2 and 4 add a detail part built from
	/// param[1]. For example, a type 2 command with params {120, 3, ...} shows "120-", the name for
	/// 2, "≫" and the MoveMode name for 3. Clearing the items drops the list box selection, so
	/// callers set SelectedIndex again afterwards.
	/// </summary>
	private void RefreshCommandList()
	{
		// selectedIndex acts only as a guard here; the move that is listed comes from
		// moveListBox's own selection.
		if (selectedIndex != -1)
		{
			if (moveListBox.SelectedIndex != -1)
			{
				commandListBox.Items.Clear();
				Commandmove[] commands = MainGame2.MoveDataList[moveListBox.SelectedIndex].command.ToArray();
				foreach (var command in commands)
				{
					if (command.type == 1)
					{
						// Entry text is "time-Command≫detail", where param[0] is the time. Type 4
						// looks up MainGame2.AttackDataList by param[1], so that value must be a valid index
						// there.
						commandListBox.Items.Add(Conversions.ToString(command.param[0]) + "-" + (ScriptCommand)command.type + "≫" + (PositionMode)command.param[1]);
					}
					else if (command.type == 2)
					{
						// For type 2, param[1] is shown as a MoveMode name. A number with no named
						// member prints as the number itself.
						commandListBox.Items.Add(Conversions.ToString(command.param[0]) + "-" + (ScriptCommand)command.type + "≫" + (MoveMode)command.param[1]);
					}
					else if (command.type == 4)
					{
						commandListBox.Items.Add(Conversions.ToString(command.param[0]) + "-" + (ScriptCommand)command.type + "≫" + MainGame2.AttackDataList[command.param[1]].name);
					}
					else
					{
						// Other types show only the time and the command name.
						commandListBox.Items.Add(Conversions.ToString(command.param[0]) + "-" + (ScriptCommand)command.type);
					}
				}
			}
		}
	}

	/// <summary>
	/// Only a change made by the user, while the list has focus, reselects the move. Selections set
	/// from code, as in AddMove or PasteMove, only update the index label, which shows -1 when
	/// nothing is selected.
	/// </summary>
	private void OnMoveSelectionChanged(object sender, EventArgs e)
	{
		if (moveListBox.Focused)
		{
			SelectMove();
		}
		moveIndexLabel.Text = moveListBox.SelectedIndex.ToString();
	}

	/// <summary>
	/// Loads the move chosen in moveListBox into the rest of the editor. It copies the index into
	/// selectedIndex and MainGame2.SelectedMoveIndex, rebuilds the command list, selects command 0
	/// and loads it. The move needs at least one command, because command 0 is read here and in
	/// SelectCommand.
	/// </summary>
	private void SelectMove()
	{
		selectedIndex = moveListBox.SelectedIndex;
		MainGame2.SelectedMoveIndex = selectedIndex;
		RefreshCommandList();
		// Setting the selection from code does not run OnCommandListChanged's SelectCommand call,
		// because the command list has no focus, so SelectCommand is called directly next.
		commandListBox.SelectedIndex = 0;
		SelectCommand();
		// SelectCommand has just filled the key list. It is cleared here and refilled below only
		// when command 0 has keys, so a command with no keys leaves the key list empty.
		transRotListBox.Items.Clear();
		commandListBox.SelectedIndex = 0;
		if (MainGame2.MoveDataList[selectedIndex].command[commandListBox.SelectedIndex].transrot.Count > 0)
		{
			RefreshTransRotList();
		}
		// The name box follows the newly selected move, and OnMoveNameKeyPress writes it back when
		// Enter is pressed.
		moveNameBox.Text = MainGame2.MoveDataList[moveListBox.SelectedIndex].name;
	}

	/// <summary>
	/// Inserts a new move right after the selected one, or at the front when nothing is selected,
	/// and then selects and loads it. The move starts with one type-3 command at time 500, seven
	/// zeroed params (one for each param spin) and no keys. Example: with move 2 selected, the new
	/// move goes in at index 3 and the list selects 3.
	/// </summary>
	private void AddMove(object sender, EventArgs e)
	{
		MainGame2.EnemyRig.ClearActors();
		Movedata movedata;
		movedata = new Movedata();
		movedata.name = "あたらしい移動";
		movedata.command = new List<Commandmove>();
		Commandmove commandmove;
		commandmove = new Commandmove();
		commandmove.type = 3;
		commandmove.param = new int[7];
		commandmove.param[0] = 500;
		commandmove.transrot = new List<TransRot>();
		movedata.command.Insert(0, commandmove);
		// A list box selection past the end of MoveDataList resets the insert base to 0.
		if (moveListBox.SelectedIndex + 1 > MainGame2.MoveDataList.Count)
		{
			selectedIndex = 0;
		}
		if (moveListBox.SelectedIndex != -1 && MainGame2.MoveDataList.Count > 0)
		{
			MainGame2.MoveDataList.Insert(selectedIndex + 1, movedata);
		}
		else
		{
			MainGame2.MoveDataList.Insert(0, movedata);
		}
		// After an insert at the front with nothing selected, restoreIndex is -1, so -1 + 1
		// selects the new move at index 0.
		int restoreIndex = moveListBox.SelectedIndex;
		RefreshMoveList();
		moveListBox.SelectedIndex = restoreIndex + 1;
		// Called directly because the list box has no focus, so OnMoveSelectionChanged would only
		// update the label.
		SelectMove();
	}

	/// <summary>
	/// Removes the selected move. Rebuilding the list clears the list box selection, so
	/// selectedIndex reads back as -1, and the handlers guarded on -1 do nothing until the user
	/// picks a move again.
	/// </summary>
	private void DeleteMove(object sender, EventArgs e)
	{
		MainGame2.EnemyRig.ClearActors();
		if (selectedIndex != -1)
		{
			MainGame2.MoveDataList.RemoveRange(selectedIndex, 1);
			RefreshMoveList();
			selectedIndex = moveListBox.SelectedIndex;
		}
	}

	/// <summary>
	/// Swaps the selected move with the one above. Reverse over two entries is a swap: with
	/// selectedIndex 3, Reverse(2, 2) exchanges entries 2 and 3 and the selection follows to 2. The
	/// guard reads moveListBox's selection, while the swap uses selectedIndex.
	/// </summary>
	private void MoveMoveUp(object sender, EventArgs e)
	{
		if (moveListBox.SelectedIndex > 0)
		{
			MainGame2.MoveDataList.Reverse(checked(selectedIndex - 1), 2);
			RefreshMoveList();
			selectedIndex = checked(selectedIndex - 1);
			MathHelper.Clamp(System.Convert.ToSingle(selectedIndex), 0f, MainGame2.MoveDataList.Count);
			moveListBox.SelectedIndex = selectedIndex;
		}
	}

	/// <summary>
	/// Swaps the selected move with the one below. With selectedIndex 1, Reverse(1, 2) exchanges
	/// entries 1 and 2 and the selection moves to 2. The last move cannot move down.
	/// </summary>
	private void MoveMoveDown(object sender, EventArgs e)
	{
		if (moveListBox.SelectedIndex < MainGame2.MoveDataList.Count - 1)
		{
			MainGame2.MoveDataList.Reverse(selectedIndex, 2);
			RefreshMoveList();
			selectedIndex = checked(selectedIndex + 1);
			MathHelper.Clamp(System.Convert.ToSingle(selectedIndex), 0f, MainGame2.MoveDataList.Count);
			moveListBox.SelectedIndex = selectedIndex;
		}
	}

	/// <summary>
	/// The live preview flag is read by the add, delete, reorder and paste handlers to decide
	/// whether to call MainGame2.PreviewMove.
	/// </summary>
	private void OnLivePreviewChanged(object sender, EventArgs e)
	{
		MainGame2.ScreenComponent.LivePreview = livePreviewCheck.Checked;
	}

	/// <summary>
	/// Lists every move as its zero-based position, "-", then its name, for example "0-name",
	/// "1-name". The number is recomputed on each rebuild, so it follows reorders. The list box
	/// selection is cleared.
	/// </summary>
	private void RefreshMoveList()
	{
		moveListBox.Items.Clear();
		int moveIndex = 0;
		foreach (Movedata move in MainGame2.MoveDataList)
		{
			moveListBox.Items.Add(Conversions.ToString(moveIndex) + "-" + move.name);
			moveIndex = checked(moveIndex + 1);
		}
	}

	/// <summary>
	/// Ignores selection changes made from code, which happen after every command list rebuild.
	/// </summary>
	private void OnCommandListChanged(object sender, EventArgs e)
	{
		if (commandListBox.Focused)
		{
			SelectCommand();
		}
	}

	/// <summary>
	/// Loads the command at the list box selection into every editing control. suppressUpdates
	/// stays true while the mode lists, the param spins and the key boxes are filled, and it is
	/// cleared before commandTypeCombo is set. The type decides which list shows param[1]: 1 uses
	/// phaseIndexList, 2 uses layerIndexList, 4 uses attackNameList, and 6 uses comboBox6 with
	/// param[2] in modeIndexList. Other types set none of these lists. A selection of -1 cannot be
	/// loaded.
	/// </summary>
	private void SelectCommand()
	{
		selectedCommandIndex = commandListBox.SelectedIndex;
		suppressUpdates = true;
		int commandType = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].type;
		if (commandType == 1)
		{
			phaseIndexList.SelectedIndex = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1];
		}
		else if (commandType == 2)
		{
			layerIndexList.SelectedIndex = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1];
		}
		else if (commandType == 4)
		{
			attackNameList.SelectedIndex = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1];
		}
		else if (commandType == 6)
		{
			comboBox6.SelectedIndex = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1];
			modeIndexList.SelectedIndex = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[2];
		}
		LoadParameterSpins();
		RefreshTransRotList();
		// RefreshTransRotList has already set selectedTransRotIndex to 0. The list box row is
		// selected to match only when keys exist.
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			transRotListBox.SelectedIndex = 0;
			selectedTransRotIndex = 0;
		}
		currentCommand = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex];
		suppressUpdates = false;
		// commandTypeCombo has no focus here, so OnCommandTypeChanged does not write this value
		// back into the command.
		commandTypeCombo.SelectedIndex = commandType;
		UpdateCommandLabel();
		commandIndexLabel.Text = commandListBox.SelectedIndex.ToString();
	}

	/// <summary>
	/// Picks the description text from the command type, and for types 1 and 2 also from param[1]
	/// (1 to 4 and 1 to 11). A type or param[1] value with no case leaves the label's earlier text
	/// as it was. Example: type 2 with param[1] 5 takes the fifth text in the type 2 block.
	/// </summary>
	private void UpdateCommandLabel()
	{
		switch (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].type)
		{
		case 2:
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 1)
			{
				commandDescriptionLabel.Text = "モデル-StretchX";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 2)
			{
				commandDescriptionLabel.Text = "モデル-StretchY";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 3)
			{
				commandDescriptionLabel.Text = "モデル-HideX";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 4)
			{
				commandDescriptionLabel.Text = "モデル-HideY";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 5)
			{
				commandDescriptionLabel.Text = "モデル-Z交換";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 6)
			{
				commandDescriptionLabel.Text = "モデル-Scale交換";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 7)
			{
				commandDescriptionLabel.Text = "モデル-Z柱景";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 8)
			{
				commandDescriptionLabel.Text = "モデル-Scale柱景";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 9)
			{
				commandDescriptionLabel.Text = "モデル-Z柱警告";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 10)
			{
				commandDescriptionLabel.Text = "モデル-Scale柱警告";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 11)
			{
				commandDescriptionLabel.Text = "モデル-Scale柱警告X";
			}
			break;
		// Type 1 uses the same param[1] that SelectCommand shows in phaseIndexList.
		case 1:
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 1)
			{
				commandDescriptionLabel.Text = "パーティク-Flea";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 2)
			{
				commandDescriptionLabel.Text = "パーティク-Explode";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 3)
			{
				commandDescriptionLabel.Text = "パーティク-Parts";
			}
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] == 4)
			{
				commandDescriptionLabel.Text = "パーティク-ShockWave";
			}
			break;
		case 7:
			commandDescriptionLabel.Text = "ボム-Home";
			break;
		case 6:
			commandDescriptionLabel.Text = "ボム-Shock";
			break;
		case 9:
			commandDescriptionLabel.Text = "ボム-PodA";
			break;
		case 11:
			commandDescriptionLabel.Text = "ボム-PodGreen";
			break;
		case 18:
			commandDescriptionLabel.Text = "スプライト-GUI";
			break;
		case 19:
			commandDescriptionLabel.Text = "スプライト-RockGUI";
			break;
		case 20:
			commandDescriptionLabel.Text = "スプライト-RockGUIRed";
			break;
		case 5:
			commandDescriptionLabel.Text = "カメラ-プレイヤー引き";
			break;
		case 21:
			commandDescriptionLabel.Text = "弾-弾";
			break;
		}
	}

	/// <summary>
	/// These numbers belong to the commands in MainGame2.AttackDataList, not to move scripts. For example, 9
	/// reads as Home here but as PodA in UpdateCommandLabel.
	/// </summary>
	private void UpdateOtherCommandLabel()
	{
		// The indices otherSequenceIndex and otherCommandIndex select a command in AttackDataList.
		// Types with no case leave the label unchanged.
		switch (MainGame2.AttackDataList[otherSequenceIndex].cmd[otherCommandIndex].type)
		{
		case 5:
			commandDescriptionLabel.Text = "カメラ-プレイヤー引き";
			break;
		case 3:
			commandDescriptionLabel.Text = "SE-引用";
			break;
		case 8:
			commandDescriptionLabel.Text = "エージェント-モデル交換";
			break;
		case 9:
			commandDescriptionLabel.Text = "ボム-Home";
			break;
		}
	}

	/// <summary>
	/// Works like RefreshCommandList but lists the move at selectedIndex instead of moveListBox's
	/// selection. Entries use a " - " separator and have no detail part, for example "500 - "
	/// followed by the type name.
	/// </summary>
	private void RebuildCommandListForMove()
	{
		if (selectedIndex != -1)
		{
			commandListBox.Items.Clear();
			Commandmove[] commands = MainGame2.MoveDataList[selectedIndex].command.ToArray();
			foreach (Commandmove cmd in commands)
			{
				commandListBox.Items.Add(Conversions.ToString(cmd.param[0]) + " - " + (ScriptCommand)cmd.type);
			}
		}
	}

	private void ReservedHook()
	{
	}

	/// <summary>
	/// Stores the type chosen by the user into the selected command and rebuilds the list so the
	/// entry shows the new name. The focus guard keeps SelectCommand's own setting of the combo
	/// from rewriting the type. LoadParameterSpins runs before the store, and the values it shows
	/// do not depend on the type.
	/// </summary>
	private void OnCommandTypeChanged(object sender, EventArgs e)
	{
		if (commandTypeCombo.Focused)
		{
			LoadParameterSpins();
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].type = commandTypeCombo.SelectedIndex;
			checked
			{
				// The rebuild clears the list box selection, so it is saved first and put back
				// afterwards.
				int restoreIndex = commandListBox.SelectedIndex;
				if (commandTypeCombo.Focused)
				{
					RefreshCommandList();
				}
				commandListBox.SelectedIndex = restoreIndex;
			}
		}
	}

	/// <summary>
	/// Inserts a type-3 command right after the selected one, at the same time (param[0]), and
	/// moves the selection onto it. Example: with command 2 at time 120 selected, the new command
	/// becomes command 3 at time 120. A command must be selected, because its time is read.
	/// </summary>
	private void AddCommand(object sender, EventArgs e)
	{
		if (selectedIndex != -1)
		{
			checked
			{
				Commandmove commandmove;
				commandmove = new Commandmove();
				commandmove.type = 3;
				commandmove.param = new int[7];
				commandmove.param[0] = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[0];
				commandmove.transrot = new List<TransRot>();
				MainGame2.MoveDataList[selectedIndex].command.Insert(selectedCommandIndex + 1, commandmove);
				RefreshCommandList();
				selectedCommandIndex++;
				// Setting the selection from code does not call SelectCommand, because the list
				// has no focus.
				commandListBox.SelectedIndex = selectedCommandIndex;
			}
			// When MainGame2.ScreenComponent.LivePreview is set, the selected move index and moveIndexList's selection
			// are passed to MainGame2.PreviewMove.
			if (MainGame2.ScreenComponent.LivePreview)
			{
				MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
			}
		}
	}

	/// <summary>
	/// Removes the selected command. The selection then stays at the same index, or moves to the
	/// new last entry when the removed command was the last. Example: with three commands and index
	/// 2 removed, two remain and index 1 is selected. Removing the only command leaves a selection
	/// of -1.
	/// </summary>
	private void DeleteCommand(object sender, EventArgs e)
	{
		checked
		{
			if (MainGame2.MoveDataList[moveListBox.SelectedIndex].command.Count > 0)
			{
				int selection = selectedCommandIndex;
				MainGame2.MoveDataList[moveListBox.SelectedIndex].command.RemoveRange(selectedCommandIndex, 1);
				RefreshCommandList();
				if (selection >= MainGame2.MoveDataList[moveListBox.SelectedIndex].command.Count)
				{
					selection = MainGame2.MoveDataList[moveListBox.SelectedIndex].command.Count - 1;
				}
				commandListBox.SelectedIndex = selection;
				selectedCommandIndex = selection;
				if (MainGame2.ScreenComponent.LivePreview)
				{
					MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
				}
			}
		}
	}

	/// <summary>
	/// Swaps the selected command with the one above. With index 2, Reverse(1, 2) exchanges
	/// commands 1 and 2 and the selection follows to 1.
	/// </summary>
	private void MoveCommandUp(object sender, EventArgs e)
	{
		checked
		{
			if (selectedCommandIndex > 0)
			{
				MainGame2.MoveDataList[selectedIndex].command.Reverse(selectedCommandIndex - 1, 2);
				RefreshCommandList();
				selectedCommandIndex--;
				MathHelper.Clamp(System.Convert.ToSingle(selectedCommandIndex), 0f, MainGame2.MoveDataList[selectedIndex].command.Count);
				commandListBox.SelectedIndex = selectedCommandIndex;
				if (MainGame2.ScreenComponent.LivePreview)
				{
					MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
				}
			}
		}
	}

	/// <summary>
	/// Swaps the selected command with the one below. The last command does not move.
	/// </summary>
	private void MoveCommandDown(object sender, EventArgs e)
	{
		if (selectedCommandIndex < MainGame2.MoveDataList[selectedIndex].command.Count - 1)
		{
			MainGame2.MoveDataList[selectedIndex].command.Reverse(selectedCommandIndex, 2);
			RefreshCommandList();
			selectedCommandIndex = checked(selectedCommandIndex + 1);
			MathHelper.Clamp(System.Convert.ToSingle(selectedCommandIndex), 0f, MainGame2.MoveDataList[selectedIndex].command.Count);
			commandListBox.SelectedIndex = selectedCommandIndex;
			if (MainGame2.ScreenComponent.LivePreview)
			{
				MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
			}
		}
	}

	/// <summary>
	/// Sorts the move's commands with List.Sort, using Commandmove's own comparison. The selected
	/// command object is kept before sorting, and IndexOf finds it again afterwards, so the same
	/// entry stays selected. With nothing selected, the search is for null, which the command list
	/// does not hold.
	/// </summary>
	private void SortCommands(object sender, EventArgs e)
	{
		Commandmove commandmove = selectedCommandIndex < 0 ? null : MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex];
		MainGame2.MoveDataList[moveListBox.SelectedIndex].command.Sort();
		RefreshCommandList();
		selectedCommandIndex = MainGame2.MoveDataList[moveListBox.SelectedIndex].command.IndexOf(commandmove);
		commandListBox.SelectedIndex = selectedCommandIndex;
	}

	/// <summary>
	/// Copies params 0 to 6, the loop count and the camera-plane flag of the selected command into
	/// their controls. Any exception stops the copy at that control and is discarded: for example,
	/// an index of -1, or a value that a NumericUpDown rejects because it lies outside its Minimum
	/// and Maximum. The controls after the failing one keep their old values.
	/// </summary>
	private void LoadParameterSpins()
	{
		checked
		{
			try
			{
				param0Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[0];
				param1Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[1];
				param2Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[2];
				param3Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[3];
				param4Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[4];
				param5Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[5];
				param6Spin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].param[6];
				loopSpin.Value = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].loop;
				cameraPlaneCheck.Checked = MainGame2.MoveDataList[moveListBox.SelectedIndex].command[selectedCommandIndex].cameraplane;
			}
			catch (Exception)
			{
			}
			// transformModeCombo's selection sets the label and disables spinners. Mode 0 disables
			// all five, modes 1 and 4 disable C to E, mode 2 only sets the label, and any other
			// index changes nothing.
			switch (transformModeCombo.SelectedIndex)
			{
			case 0:
				transformLabel.Text = string.Empty;
				secondaryValueSpinnerA.Enabled = false;
				secondaryValueSpinnerB.Enabled = false;
				secondaryValueSpinnerC.Enabled = false;
				secondaryValueSpinnerD.Enabled = false;
				secondaryValueSpinnerE.Enabled = false;
				break;
			case 1:
				transformLabel.Text = "発生地基準";
				secondaryValueSpinnerC.Enabled = false;
				secondaryValueSpinnerD.Enabled = false;
				secondaryValueSpinnerE.Enabled = false;
				break;
			case 2:
				transformLabel.Text = "発生地基準";
				break;
			case 4:
				transformLabel.Text = "発生地基準";
				secondaryValueSpinnerC.Enabled = false;
				secondaryValueSpinnerD.Enabled = false;
				secondaryValueSpinnerE.Enabled = false;
				break;
			}
		}
	}

	/// <summary>
	/// Shows the key the user picked in the six boxes. selectedTransRotIndex is set first because
	/// filling each box raises its TextChanged handler, which parses the text and stores it into
	/// the key at that index. This way the write-back lands on the same key the values came from.
	/// </summary>
	private void OnTransRotSelectionChanged(object sender, EventArgs e)
	{
		if (transRotListBox.Focused)
		{
			selectedTransRotIndex = transRotListBox.SelectedIndex;
			posXBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].pos.X.ToString();
			posYBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].pos.Y.ToString();
			posZBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].pos.Z.ToString();
			rotXBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].rot.X.ToString();
			rotYBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].rot.Y.ToString();
			rotZBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].rot.Z.ToString();
		}
	}

	/// <summary>
	/// Inserts a default key, with zero position and rotation, right after the selected key in the
	/// list box, or at the front when none is selected. The refresh then points the boxes and
	/// selectedTransRotIndex at key 0.
	/// </summary>
	private void AddTransRot(object sender, EventArgs e)
	{
		TransRot transRot;
		transRot = default(TransRot);
		if (transRotListBox.SelectedIndex != -1)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Insert(checked(transRotListBox.SelectedIndex + 1), transRot);
		}
		else
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Insert(0, transRot);
		}
		RefreshTransRotList();
		if (MainGame2.ScreenComponent.LivePreview)
		{
			MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
		}
	}

	/// <summary>
	/// Removes the key at selectedTransRotIndex. The refresh returns the boxes to key 0.
	/// </summary>
	private void DeleteTransRot(object sender, EventArgs e)
	{
		MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.RemoveRange(selectedTransRotIndex, 1);
		RefreshTransRotList();
		if (MainGame2.ScreenComponent.LivePreview)
		{
			MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
		}
	}

	/// <summary>
	/// Rebuilds the key list and shows key index (the first by default) in the six boxes. The
	/// On...TextChanged handlers write box text into transrot[selectedTransRotIndex], so the index
	/// is set before the boxes are filled. That way any write-back lands on the key the values
	/// came from. An empty key list leaves the boxes holding their old text.
	/// </summary>
	private void RefreshTransRotList(int index = 0)
	{
		// Clearing the list removes the row selection, and no row is reselected here, so the
		// caller chooses which row to select.
		transRotListBox.Items.Clear();
		checked
		{
			int entryNumber = 0;
			selectedTransRotIndex = index;
			if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
			{
				posXBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].pos.X.ToString();
				posYBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].pos.Y.ToString();
				posZBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].pos.Z.ToString();
				rotXBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].rot.X.ToString();
				rotYBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].rot.Y.ToString();
				rotZBox.Text = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex].rot.Z.ToString();
				TransRot[] transRots = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.ToArray();
				foreach (TransRot transRot in transRots)
				{
					entryNumber++;
					// entryNumber - 1 is the index of the current key. For the second key,
					// entryNumber becomes 2 and index 1 is read. Each entry lists the position
					// parts, then the rotation parts, in the current culture's number format.
					Vector3 pos = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[checked(entryNumber - 1)].pos;
					Vector3 rot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[checked(entryNumber - 1)].rot;
					transRotListBox.Items.Add("座標-" + pos.X + "," + pos.Y + "," + pos.Z + "、回転-" + rot.X + "," + rot.Y + "," + rot.Z);
				}
			}
		}
	}

	private void OnPlaceListEmptyHook(object sender, EventArgs e)
	{
	}

	private void OnPlaceAddedHook(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Pressing Enter ('\r') renames the selected spawn entry. The entry is read, renamed and
	/// stored back at the same index in the current group. The list text includes the name, so the
	/// list is rebuilt and the selection put back.
	/// </summary>
	private void OnPlaceNameKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			Placedata placedata;
			placedata = new Placedata();
			placedata = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[selectedPlaceIndex];
			placedata.name = placeNameBox.Text;
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[selectedPlaceIndex] = placedata;
			checked
			{
				int restoreIndex = selectedPlaceIndex;
				RefreshPlaceList();
				placeListBox.SelectedIndex = restoreIndex;
			}
		}
	}

	/// <summary>
	/// Pressing Enter renames the selected move and stores it back at selectedIndex. The list text
	/// "index-name" is rebuilt and the selection restored. The list box has no focus, so the
	/// command view is not reloaded.
	/// </summary>
	private void OnMoveNameKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			Movedata movedata;
			movedata = new Movedata();
			checked
			{
				movedata = MainGame2.MoveDataList[selectedIndex];
				movedata.name = moveNameBox.Text;
				int restoreIndex = selectedIndex;
				MainGame2.MoveDataList[selectedIndex] = movedata;
				RefreshMoveList();
				moveListBox.SelectedIndex = restoreIndex;
			}
		}
	}

	/// <summary>
	/// Pressing Enter stores the X position again from posXBox. The key is copied out, one
	/// component is changed, and the whole key is stored back at selectedTransRotIndex.
	/// OnPosXTextChanged already stores each edit that parses as a number, so Enter stores the same
	/// value again.
	/// </summary>
	private void OnPosXKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			// Text that is not a number, such as an empty box, is ignored and the stored value
			// stays, as on the TextChanged path. Both this parse and the ToString that fills the
			// box use the current culture, so the decimal separator round-trips.
			float value;
			if (float.TryParse(posXBox.Text, out value))
			{
				transRot.pos.X = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same as OnPosXKeyPress, for the Y position.
	/// </summary>
	private void OnPosYKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(posYBox.Text, out value))
			{
				transRot.pos.Y = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same as OnPosXKeyPress, for the Z position.
	/// </summary>
	private void OnPosZKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(posZBox.Text, out value))
			{
				transRot.pos.Z = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same pattern for the X rotation, read from rotXBox.
	/// </summary>
	private void OnRotXKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(rotXBox.Text, out value))
			{
				transRot.rot.X = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same pattern for the Y rotation.
	/// </summary>
	private void OnRotYKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(rotYBox.Text, out value))
			{
				transRot.rot.Y = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same pattern for the Z rotation.
	/// </summary>
	private void OnRotZKeyPress(object sender, KeyPressEventArgs e)
	{
		if (Operators.ConditionalCompareObjectEqual(e.KeyChar, '\r', false))
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(rotZBox.Text, out value))
			{
				transRot.rot.Z = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	private void OnPlaceUpdateHook(object sender, EventArgs e)
	{
	}

	private void EmptyHook()
	{
	}

	/// <summary>
	/// Integer division by zero throws DivideByZeroException, so this handler always ends in an
	/// exception.
	/// </summary>
	private void TriggerCrash(object sender, EventArgs e)
	{
		checked
		{
			int divisor = 0;
			int quotient = 10 / divisor;
		}
	}

	private void ResetSelectionAndSave(object sender, EventArgs e)
	{
		// Resets MainGame2.CurrentEditMode to EditMode's default value and stores the selected move in
		// MainGame2.SelectedMoveIndex. The push only runs when a move is selected.
		MainGame2.CurrentEditMode = default(EditMode);
		// The selected move index is stored even when it is -1. Only the preview call is guarded
		// on a move being selected.
		MainGame2.SelectedMoveIndex = selectedIndex;
		if (selectedIndex >= 0 && MainGame2.ScreenComponent.LivePreview)
		{
			MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
		}
	}

	/// <summary>
	/// param[0] is the time shown at the start of each command list entry, so this change rebuilds
	/// the list and puts the selection back. Convert.ToInt32 rounds a decimal to the nearest
	/// integer, with halves going to the even integer, so 2.5 becomes 2.
	/// </summary>
	private void OnParam0Changed(object sender, EventArgs e)
	{
		if (param0Spin.Focused)
		{
			checked
			{
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[0] = System.Convert.ToInt32(param0Spin.Value);
				RefreshCommandList();
				commandListBox.SelectedIndex = selectedCommandIndex;
			}
		}
	}

	/// <summary>
	/// param[1] through param[6] are stored without rebuilding the list, and only while their spin
	/// has focus, so LoadParameterSpins filling the spins does not write back.
	/// </summary>
	private void OnParam1Changed(object sender, EventArgs e)
	{
		if (param1Spin.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] = System.Convert.ToInt32(param1Spin.Value);
		}
	}

	private void OnParam2Changed(object sender, EventArgs e)
	{
		if (param2Spin.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[2] = System.Convert.ToInt32(param2Spin.Value);
		}
	}

	private void OnParam3Changed(object sender, EventArgs e)
	{
		if (param3Spin.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[3] = System.Convert.ToInt32(param3Spin.Value);
		}
	}

	private void OnParam4Changed(object sender, EventArgs e)
	{
		if (param4Spin.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[4] = System.Convert.ToInt32(param4Spin.Value);
		}
	}

	private void OnParam5Changed(object sender, EventArgs e)
	{
		if (param5Spin.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[5] = System.Convert.ToInt32(param5Spin.Value);
		}
	}

	private void OnParam6Changed(object sender, EventArgs e)
	{
		if (param6Spin.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[6] = System.Convert.ToInt32(param6Spin.Value);
		}
	}

	/// <summary>
	/// Stores the camera-plane flag only when the user clicks the box, not when LoadParameterSpins
	/// sets it.
	/// </summary>
	private void OnCameraPlaneChanged(object sender, EventArgs e)
	{
		if (cameraPlaneCheck.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].cameraplane = cameraPlaneCheck.Checked;
		}
	}

	/// <summary>
	/// Has no focus guard, so it also runs when RefreshTransRotList or OnTransRotSelectionChanged
	/// fills the box. In that case it stores back the value that was just read. The key count check
	/// keeps an empty key list from being indexed, and selectedTransRotIndex must be below that
	/// count.
	/// </summary>
	private void OnPosXTextChanged(object sender, EventArgs e)
	{
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(posXBox.Text, out value))
			{
				transRot.pos.X = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same as OnPosXTextChanged, for posYBox and the Y position.
	/// </summary>
	private void OnPosYTextChanged(object sender, EventArgs e)
	{
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(posYBox.Text, out value))
			{
				transRot.pos.Y = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same as OnPosXTextChanged, for posZBox and the Z position.
	/// </summary>
	private void OnPosZTextChanged(object sender, EventArgs e)
	{
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(posZBox.Text, out value))
			{
				transRot.pos.Z = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same pattern, for rotXBox and the X rotation.
	/// </summary>
	private void OnRotXTextChanged(object sender, EventArgs e)
	{
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(rotXBox.Text, out value))
			{
				transRot.rot.X = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same pattern, for rotYBox and the Y rotation.
	/// </summary>
	private void OnRotYTextChanged(object sender, EventArgs e)
	{
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(rotYBox.Text, out value))
			{
				transRot.rot.Y = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Same pattern, for rotZBox and the Z rotation.
	/// </summary>
	private void OnRotZTextChanged(object sender, EventArgs e)
	{
		if (MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count > 0)
		{
			TransRot transRot;
			transRot = default(TransRot);
			transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
			float value;
			if (float.TryParse(rotZBox.Text, out value))
			{
				transRot.rot.Z = value;
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;
			}
		}
	}

	/// <summary>
	/// Stores the loop count only while the spin has focus, with the same rounding as the param
	/// spins.
	/// </summary>
	private void OnLoopChanged(object sender, EventArgs e)
	{
		if (loopSpin.Focused)
		{
			checked
			{
				MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].loop = System.Convert.ToInt32(loopSpin.Value);
			}
		}
	}

	/// <summary>
	/// Stores layerIndexList's selection as param[1], the value SelectCommand shows in this list
	/// for type 2 commands. The spins are then reloaded so param1Spin shows the new value.
	/// </summary>
	private void OnTypeTwoModeChanged(object sender, EventArgs e)
	{
		if (layerIndexList.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] = layerIndexList.SelectedIndex;
			LoadParameterSpins();
		}
	}

	/// <summary>
	/// Stores phaseIndexList's selection as param[1], the value SelectCommand shows in this list
	/// for type 1 commands, and reloads the spins.
	/// </summary>
	private void OnTypeOneModeChanged(object sender, EventArgs e)
	{
		if (phaseIndexList.Focused)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] = phaseIndexList.SelectedIndex;
			LoadParameterSpins();
		}
	}

	/// <summary>
	/// Swaps the selected key with the one above. The refresh is given the new index, so
	/// selectedTransRotIndex and the boxes already point at the moved key before the row is
	/// selected. Example: at index 2, Reverse(1, 2) swaps keys 1 and 2 and row 1 is selected.
	/// </summary>
	private void MoveTransRotUp(object sender, EventArgs e)
	{
		if (selectedTransRotIndex > 0)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Reverse(checked(selectedTransRotIndex - 1), 2);
			RefreshTransRotList(checked(selectedTransRotIndex - 1));
			MathHelper.Clamp(System.Convert.ToSingle(selectedTransRotIndex), 0f, MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count);
			transRotListBox.SelectedIndex = selectedTransRotIndex;
			if (MainGame2.ScreenComponent.LivePreview)
			{
				MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
			}
		}
	}

	/// <summary>
	/// Swaps the selected key with the one below. The last key does not move. The refresh receives
	/// index + 1, so the boxes follow the moved key.
	/// </summary>
	private void MoveTransRotDown(object sender, EventArgs e)
	{
		if (selectedTransRotIndex < MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count - 1)
		{
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Reverse(selectedTransRotIndex, 2);
			RefreshTransRotList(checked(selectedTransRotIndex + 1));
			MathHelper.Clamp(System.Convert.ToSingle(selectedTransRotIndex), 0f, MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot.Count);
			transRotListBox.SelectedIndex = selectedTransRotIndex;
			if (MainGame2.ScreenComponent.LivePreview)
			{
				MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
			}
		}
	}

	/// <summary>
	/// Keeps the selected move in copiedMove for PasteMove.
	/// </summary>
	private void CopyMove(object sender, EventArgs e)
	{
		checked
		{
			copiedMove = MainGame2.MoveDataList[selectedIndex];
		}
	}

	/// <summary>
	/// Replaces the selected move with a Movedata built from copiedMove, so CopyMove must have run
	/// first. The list is rebuilt and the selection put back, and SelectMove is called directly
	/// because the list box has no focus.
	/// </summary>
	private void PasteMove(object sender, EventArgs e)
	{
		MainGame2.MoveDataList[selectedIndex] = new Movedata(copiedMove);
		int restoreIndex = selectedIndex;
		RefreshMoveList();
		moveListBox.SelectedIndex = restoreIndex;
		SelectMove();
		moveListBox.SelectedIndex = restoreIndex;
	}

	/// <summary>
	/// Keeps the selected command in copiedCommand for PasteCommand.
	/// </summary>
	private void CopyCommand(object sender, EventArgs e)
	{
		copiedCommand = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex];
	}

	/// <summary>
	/// Replaces the selected command with one built from copiedCommand, but keeps the replaced
	/// command's time. Example: a command copied at time 300 and pasted over a command at time 120
	/// ends up at 120 with the copied type and other values.
	/// </summary>
	private void PasteCommand(object sender, EventArgs e)
	{
		checked
		{
			int savedTime = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[0];
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex] = new Commandmove(copiedCommand);
			MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[0] = savedTime;
			int restoreIndex = selectedCommandIndex;
			RefreshCommandList();
			commandListBox.SelectedIndex = restoreIndex;
		}
		if (MainGame2.ScreenComponent.LivePreview)
		{
			MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
		}
	}

	/// <summary>
	/// Reads the key at the list box row, not at selectedTransRotIndex. The row must be selected.
	/// </summary>
	private void CopyTransRot(object sender, EventArgs e)
	{
		checked
		{
			copiedTransRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[transRotListBox.SelectedIndex];
		}
	}

	/// <summary>
	/// Overwrites the key at the list box row with copiedTransRot. The refresh then returns the
	/// boxes and selectedTransRotIndex to key 0.
	/// </summary>
	private void PasteTransRot(object sender, EventArgs e)
	{
		MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[transRotListBox.SelectedIndex] = copiedTransRot;
		RefreshTransRotList();
		if (MainGame2.ScreenComponent.LivePreview)
		{
			MainGame2.PreviewMove(selectedIndex, moveIndexList.SelectedIndex);
		}
	}

	/// <summary>
	/// Reloads the move and attack label data through LoadMoveLabels and FillAttackLabels, in that
	/// order.
	/// </summary>
	private void OnRefreshRequested(object sender, EventArgs e)
	{
		LoadMoveLabels();
		FillAttackLabels();
	}

	private void OnPlaceGroupChanged(object sender, EventArgs e)
	{
		checked
		{
			// The group selection is mirrored into MainGame2.EditorStage before the list is rebuilt from
			// that group.
			selectedPlaceGroupIndex = itemIndexList.SelectedIndex;
			MainGame2.EditorStage = selectedPlaceGroupIndex;
			RefreshPlaceList();
		}
	}

	private void AddPlace(object sender, EventArgs e)
	{
		checked
		{
			selectedPlaceIndex = placeListBox.SelectedIndex;
			Placedata placedata;
			placedata = new Placedata();
			// A new spawn entry has life 1, enemy type 1 and the birthcnt of the selected entry (0
			// with none selected, as in an empty group). It goes right after that entry, so
			// entries with equal counts stay together in the list.
			placedata.name = "新規ポップ";
			placedata.life = 1;
			placedata.enemytype = 1;
			if (selectedPlaceIndex != -1)
			{
				placedata.birthcnt = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[selectedPlaceIndex].birthcnt;
			}
			else
			{
				placedata.birthcnt = 0;
			}
			if (placeListBox.SelectedIndex != -1)
			{
				MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Insert(checked(selectedPlaceIndex + 1), placedata);
			}
			else
			{
				MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Insert(0, placedata);
			}
			RefreshPlaceList();
			// After an insert at the front with nothing selected, -1 + 1 selects the new entry at
			// 0. Otherwise index + 1 is the entry just inserted.
			selectedPlaceIndex = checked(selectedPlaceIndex + 1);
			placeListBox.SelectedIndex = selectedPlaceIndex;
			// Called directly because OnPlaceListChanged ignores selections set from code.
			UpdatePlaceIndexLabel();
		}
	}

	/// <summary>
	/// Removes the selected spawn entry. The selection then stays at the same row, or moves to the
	/// new last row. Example: with four entries and row 3 removed, row 2 is selected. Emptying the
	/// group leaves a selection of -1.
	/// </summary>
	private void DeletePlace(object sender, EventArgs e)
	{
		checked
		{
			if (placeListBox.SelectedIndex != -1)
			{
				int selection = placeListBox.SelectedIndex;
				MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.RemoveRange(placeListBox.SelectedIndex, 1);
				RefreshPlaceList();
				if (selection >= MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Count)
				{
					selection = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Count - 1;
				}
				placeListBox.SelectedIndex = selection;
			}
		}
	}

	/// <summary>
	/// Swaps the selected spawn entry with the one above, using the same two-entry Reverse as the
	/// move list. The list is then rebuilt and the selection moved up one row.
	/// </summary>
	private void MovePlaceUp(object sender, EventArgs e)
	{
		if (selectedPlaceIndex > 0)
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Reverse(checked(selectedPlaceIndex - 1), 2);
			RefreshPlaceList();
			selectedPlaceIndex = checked(selectedPlaceIndex - 1);
			MathHelper.Clamp(System.Convert.ToSingle(selectedPlaceIndex), 0f, MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Count);
			placeListBox.SelectedIndex = selectedPlaceIndex;
		}
	}

	/// <summary>
	/// Swaps the selected spawn entry with the one below. The last entry does not move.
	/// </summary>
	private void MovePlaceDown(object sender, EventArgs e)
	{
		checked
		{
			if (selectedPlaceIndex < MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Count - 1)
			{
				MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Reverse(selectedPlaceIndex, 2);
				RefreshPlaceList();
				selectedPlaceIndex++;
				MathHelper.Clamp(System.Convert.ToSingle(selectedPlaceIndex), 0f, MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Count);
				placeListBox.SelectedIndex = selectedPlaceIndex;
			}
		}
	}

	/// <summary>
	/// Lists the current group's entries as "birthcnt - name" in list order, so row i is entry i.
	/// The group index must be valid, and the list box selection is cleared.
	/// </summary>
	private void RefreshPlaceList()
	{
		placeListBox.Items.Clear();
		foreach (Placedata place in MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata)
		{
			placeListBox.Items.Add(Conversions.ToString(place.birthcnt) + " - " + place.name);
		}
	}

	/// <summary>
	/// Only a row picked by the user, while the list has focus, loads the placement.
	/// </summary>
	private void OnPlaceListChanged(object sender, EventArgs e)
	{
		if (placeListBox.Focused)
		{
			UpdatePlaceIndexLabel();
		}
	}

	private void UpdatePlaceIndexLabel()
	{
		checked
		{
			// The place selection is mirrored into MainGame2.SelectedPlaceIndex before LoadSelectedPlacement
			// runs.
			selectedPlaceIndex = placeListBox.SelectedIndex;
			MainGame2.SelectedPlaceIndex = selectedPlaceIndex;
			LoadSelectedPlacement();
			placeIndexLabel.Text = selectedPlaceIndex.ToString();
		}
	}
}
