using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Pipeline;

public sealed partial class EditorForm : Form
{
	private bool isAnimatedModel;

	private int selectedSphereIndex;

	private string selectedBoneName;

	private int selectedPathIndex;

	private int selectedPathkeyIndex;

	private int selectedCameraCommandIndex;

	private int selectedMuzzleIndex;

	private int selectedShotIndex = -1;

	private float dragBaseValue;

	private int dragBaseInt;

	/// <summary>
	/// Lists the attack scripts as "index-name", in AttackDataList order.
	/// </summary>
	private void RefreshAttackList()
	{
		shotSequenceListBox.Items.Clear();
		int attackIndex = 0;
		foreach (Attackdata attack in MainGame2.AttackDataList)
		{
			shotSequenceListBox.Items.Add(Conversions.ToString(attackIndex) + "-" + attack.name);
			attackIndex++;
		}
	}

	/// <summary>
	/// Makes the attack selected in shotSequenceListBox the one edited and lists its commands.
	/// </summary>
	private void LoadAttack()
	{
		otherSequenceIndex = shotSequenceListBox.SelectedIndex;
		if (otherSequenceIndex >= 0)
		{
			RefreshCommandListItems();
		}
	}

	/// <summary>
	/// Lists the commands of the attack at otherSequenceIndex as "time-command", param[0] being
	/// the time.
	/// </summary>
	private void RefreshCommandListItems()
	{
		shotCommandListBox.Items.Clear();
		foreach (CommandAttack cmd in MainGame2.AttackDataList[otherSequenceIndex].cmd)
		{
			shotCommandListBox.Items.Add(Conversions.ToString(cmd.param[0]) + "-" + (EnemyScriptCommand)cmd.type);
		}
	}

	private bool IsShotSelected()
	{
		return selectedShotIndex >= 0 && selectedShotIndex < MainGame2.AttackDataList[otherSequenceIndex].cmd[otherCommandIndex].shotcmd.Count;
	}

	private void OnShotSequenceSelected(object sender, EventArgs e)
	{
		LoadAttack();
	}

	private void OnShotCommandSelected(object sender, EventArgs e)
	{
		otherCommandIndex = shotCommandListBox.SelectedIndex;
		if (otherCommandIndex >= 0)
		{
			UpdateOtherCommandLabel();
			shotListBox.Items.Clear();
			for (int i = 0; i < MainGame2.AttackDataList[otherSequenceIndex].cmd[otherCommandIndex].shotcmd.Count; i++)
			{
				shotListBox.Items.Add(i);
			}
			selectedShotIndex = -1;
		}
	}

	private void OnShotSelected(object sender, EventArgs e)
	{
		selectedShotIndex = shotListBox.SelectedIndex;
		if (IsShotSelected())
		{
			laserCheckBox.Checked = MainGame2.AttackDataList[otherSequenceIndex].cmd[otherCommandIndex].shotcmd[selectedShotIndex].isLaser;
		}
	}

	/// <summary>
	/// Makes the camera path picked in groupIndexList the one edited: its type, keys and commands.
	/// </summary>
	private void OnPathSelected(object sender, EventArgs e)
	{
		selectedPathIndex = groupIndexList.SelectedIndex;
		MainGame2.Preview.Path = selectedPathIndex;
		flagIndexList.SelectedIndex = MainGame2.PathDataList[selectedPathIndex].pathtype;
		RefreshPathkeyList();
		RefreshCameraCommandList();
	}

	private void OnPathkeySelected(object sender, EventArgs e)
	{
		selectedPathkeyIndex = pathkeyListBox.SelectedIndex;
		if (selectedPathkeyIndex >= 0)
		{
			LoadPathKey();
		}
	}

	/// <summary>
	/// Shows the point and handle of the selected path key in the six fields.
	/// </summary>
	private void LoadPathKey()
	{
		Pathkey pathkey = MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex];
		pathPointXBox.Text = pathkey.point.X.ToString();
		pathPointYBox.Text = pathkey.point.Y.ToString();
		pathPointZBox.Text = pathkey.point.Z.ToString();
		pathHandleXBox.Text = pathkey.handle.X.ToString();
		pathHandleYBox.Text = pathkey.handle.Y.ToString();
		pathHandleZBox.Text = pathkey.handle.Z.ToString();
	}
}
