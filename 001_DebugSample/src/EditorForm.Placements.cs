/*
 * Moves values between the editor's controls and the shared static state on MainGame2, covering
 * four areas: placement records, playback start and stop, collision spheres on the previewed
 * model, and motion command parameters. A placement is addressed by selectedPlaceGroupIndex plus
 * the row selected in placeListBox. LoadSelectedPlacement copies that record into the boxes, and
 * each change handler parses one box and writes the value back into the same record. Sphere edits
 * go to the animated or the skinned mesh, chosen by isAnimatedModel, at selectedSphereIndex, so
 * OnBoneSetSelected and a sphere selection must come before any sphere value is edited. Each
 * sphere value has a Set method that keeps its track bar, scroll bar and text box in step, and a
 * text handler that writes typed values.
 */
using System;
using System.Windows.Forms;
using Pipeline;
using Microsoft.Xna.Framework;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using System.Drawing;
using System.Collections.Generic;
using SkinnedModel;


public sealed partial class EditorForm : Form
{
	/// <summary>
	/// Fills every placement control from the record selected in placeListBox. The record is read
	/// once per field, and no values are cached on the form, so the boxes always show the stored
	/// data at the moment of the call.
	/// </summary>
	private void LoadSelectedPlacement()
	{
		int placeIndex = placeListBox.SelectedIndex;
		// With no row selected, SelectedIndex is -1 and the method leaves every control as it was.
		if (placeIndex >= 0)
		{
			placeNameBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].name;
			birthCountBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].birthcnt.ToString();
			birthTypeBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].birthtype.ToString();
			enemyTypeBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].enemytype.ToString();
			moveTypeBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].movetype.ToString();
			attackTypeBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].attacktype.ToString();
			placeVar1Box.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].var1.ToString();
			placeVar2Box.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].var2.ToString();
			placeVar3Box.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].var3.ToString();
			lifeBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].life.ToString();
			waitBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].wait.ToString();
			placeCameraPlaneCheck.Checked = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].cameraplane;
			keepCameraAngleCheckBox.Checked = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].keepCameraAngle;
			placePosXBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].pos.X.ToString();
			placePosYBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].pos.Y.ToString();
			placePosZBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].pos.Z.ToString();
			placeRotXBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].rot.X.ToString();
			placeRotYBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].rot.Y.ToString();
			placeRotZBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].rot.Z.ToString();
			posAddXBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].posadd.X.ToString();
			posAddYBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].posadd.Y.ToString();
			posAddZBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].posadd.Z.ToString();
			rotAddXBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].rotadd.X.ToString();
			rotAddYBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].rotadd.Y.ToString();
			rotAddZBox.Text = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].rotadd.Z.ToString();
			// These list selections use stored numbers directly as item indices. Each value must
			// therefore be -1 or lower than its list's item count, because setting SelectedIndex
			// outside that range throws. The var1 and var2 fields appear both as text above and as
			// list selections here.
			slotTypeIndexList.SelectedIndex = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].var1;
			subtypeIndexList.SelectedIndex = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].var2;
			targetIndexList.SelectedIndex = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].enemytype;
			moveNameItems.SelectedIndex = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].movetype;
			attackNameItems.SelectedIndex = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeIndex].attacktype;
		}
	}

	private void OnBirthCountChanged(object sender, EventArgs e)
	{
		// Writes back only while the user is typing in this box. LoadSelectedPlacement sets Text
		// from code, which also raises change events, and without the guard every load would write
		// each value straight back. The other placement boxes use the same guard. Text that does
		// not parse, such as "" or "-", is ignored and the stored value stays.
		int value;
		if (birthCountBox.Focused && int.TryParse(birthCountBox.Text, out value))
		{
			// Only the birth count handler rebuilds the list, because it is the only placement
			// handler here that calls RefreshPlaceList.
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].birthcnt = value;
			// The row is remembered from selectedPlaceIndex before the rebuild and selected again
			// afterwards, so the same record stays in the editor.
			int selection = selectedPlaceIndex;
			RefreshPlaceList();
			placeListBox.SelectedIndex = selection;
		}
	}

	/// <summary>
	/// Name text is stored as typed, with no parsing, so an empty box stores an empty name.
	/// </summary>
	private void OnNameChanged(object sender, EventArgs e)
	{
		if (placeNameBox.Focused)
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].name = placeNameBox.Text;
		}
	}

	private void OnBirthTypeChanged(object sender, EventArgs e)
	{
		int value;
		if (birthTypeBox.Focused && int.TryParse(birthTypeBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].birthtype = value;
		}
	}

	private void OnEnemyTypeChanged(object sender, EventArgs e)
	{
		int value;
		if (enemyTypeBox.Focused && int.TryParse(enemyTypeBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].enemytype = value;
		}
	}

	private void OnMoveTypeChanged(object sender, EventArgs e)
	{
		int value;
		if (moveTypeBox.Focused && int.TryParse(moveTypeBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].movetype = value;
		}
	}

	private void OnAttackTypeChanged(object sender, EventArgs e)
	{
		int value;
		if (attackTypeBox.Focused && int.TryParse(attackTypeBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].attacktype = value;
		}
	}

	/// <summary>
	/// float.TryParse uses the current culture, so a decimal separator the culture does not accept
	/// makes the parse fail and leaves the stored coordinate unchanged.
	/// </summary>
	private void OnPosXChanged(object sender, EventArgs e)
	{
		float value;
		if (placePosXBox.Focused && float.TryParse(placePosXBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos.X = value;
		}
	}

	private void OnPosYChanged(object sender, EventArgs e)
	{
		float value;
		if (placePosYBox.Focused && float.TryParse(placePosYBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos.Y = value;
		}
	}

	private void OnPosZChanged(object sender, EventArgs e)
	{
		float value;
		if (placePosZBox.Focused && float.TryParse(placePosZBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos.Z = value;
		}
	}

	private void OnRotXChanged(object sender, EventArgs e)
	{
		float value;
		if (placeRotXBox.Focused && float.TryParse(placeRotXBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot.X = value;
		}
	}

	private void OnRotYChanged(object sender, EventArgs e)
	{
		float value;
		if (placeRotYBox.Focused && float.TryParse(placeRotYBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot.Y = value;
		}
	}

	private void OnRotZChanged(object sender, EventArgs e)
	{
		float value;
		if (placeRotZBox.Focused && float.TryParse(placeRotZBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot.Z = value;
		}
	}

	private void OnPosAddXChanged(object sender, EventArgs e)
	{
		float value;
		if (posAddXBox.Focused && float.TryParse(posAddXBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].posadd.X = value;
		}
	}

	private void OnPosAddYChanged(object sender, EventArgs e)
	{
		float value;
		if (posAddYBox.Focused && float.TryParse(posAddYBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].posadd.Y = value;
		}
	}

	private void OnPosAddZChanged(object sender, EventArgs e)
	{
		float value;
		if (posAddZBox.Focused && float.TryParse(posAddZBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].posadd.Z = value;
		}
	}

	private void OnRotAddXChanged(object sender, EventArgs e)
	{
		float value;
		if (rotAddXBox.Focused && float.TryParse(rotAddXBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rotadd.X = value;
		}
	}

	private void OnRotAddYChanged(object sender, EventArgs e)
	{
		float value;
		if (rotAddYBox.Focused && float.TryParse(rotAddYBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rotadd.Y = value;
		}
	}

	private void OnRotAddZChanged(object sender, EventArgs e)
	{
		float value;
		if (rotAddZBox.Focused && float.TryParse(rotAddZBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rotadd.Z = value;
		}
	}

	/// <summary>
	/// The same focus guard applies, so checking the box from code during a load writes nothing
	/// back.
	/// </summary>
	private void OnCameraPlaneChanged2(object sender, EventArgs e)
	{
		if (placeCameraPlaneCheck.Focused)
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].cameraplane = placeCameraPlaneCheck.Checked;
		}
	}

	/// <summary>
	/// Writes the list's index as the enemy type and then reloads every control, so the numeric
	/// enemy type box shows the same number as the list. With no list selection, -1 is stored.
	/// </summary>
	private void OnEnemyTypeSelected(object sender, EventArgs e)
	{
		MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].enemytype = targetIndexList.SelectedIndex;
		LoadSelectedPlacement();
	}

	/// <summary>
	/// Same write and reload as the enemy type list, for the move type field.
	/// </summary>
	private void OnMoveTypeSelected(object sender, EventArgs e)
	{
		MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].movetype = moveNameItems.SelectedIndex;
		LoadSelectedPlacement();
	}

	/// <summary>
	/// Same write and reload as the enemy type list, for the attack type field.
	/// </summary>
	private void OnAttackTypeSelected(object sender, EventArgs e)
	{
		MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].attacktype = attackNameItems.SelectedIndex;
		LoadSelectedPlacement();
	}

	private void OnLifeChanged(object sender, EventArgs e)
	{
		int value;
		if (lifeBox.Focused && int.TryParse(lifeBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].life = value;
		}
	}

	private void OnWaitChanged(object sender, EventArgs e)
	{
		int value;
		if (waitBox.Focused && int.TryParse(waitBox.Text, out value))
		{
			MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].wait = value;
		}
	}

	private void HandlePlaceholderClickA(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Has no focus guard, so any text change, including one made from code, updates
	/// MainGame2.StartFrame. Unparsable text leaves the stored value unchanged.
	/// </summary>
	private void OnStartFrameChanged(object sender, EventArgs e)
	{
		int value;
		if (int.TryParse(startFrameBox.Text, out value))
		{
			MainGame2.StartFrame = value;
		}
	}

	/// <summary>
	/// Stops playback and clears IsPlaying. The stage state set up by OnPlayClicked is left in
	/// place.
	/// </summary>
	private void OnStopClicked(object sender, EventArgs e)
	{
		MainGame2.StopPlayback();
		MainGame2.IsPlaying = false;
	}

	/// <summary>
	/// Restarts the stage selected in the editor from a clean state: counters, score, camera,
	/// spawner and scroll are reset before the start frame is chosen. The spawner is then advanced
	/// past placements that would already have spawned, and the stage timer is aligned with the
	/// chosen frame. After that the stage is loaded, the fade and intro counters are set and music
	/// starts.
	/// </summary>
	private void OnPlayClicked(object sender, EventArgs e)
	{
		MainGame2.CurrentEditMode = EditMode.Play;
		MainGame2.StopPlayback();
		MainGame2.Spawner.Reset();
		// SelectedStage is an integer and is cast straight to LevelId. The comparison with
		// LevelId.TITLE further down depends on this value.
		MainGame2.CurrentStage = (LevelId)MainGame2.SelectedStage;
		// Only the CHALLENGE arena group also passes the stage number to the screen component's
		// Level.
		if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
		{
			MainGame2.ScreenComponent.Level = MainGame2.SelectedStage;
		}
		MainGame2.InitializeStage();
		MainGame2.ResetObjects();
		MainGame2.ScoreBoard.Score = 0;
		MainGame2.StageTimer = 0;
		MainGame2.StageTicks = 0;
		MainGame2.ModelViewer.AnimationFrame = 0;
		MainGame2.ResetCamera();
		MainGame2.CurrentFrame = 0;
		MainGame2.IsPlaying = true;
		MainGame2.IsStageActive = true;
		MainGame2.IsEnemyActive = true;
		// The skip loops below start from placement 0. This reset must therefore come before them,
		// or a previous run's index would carry over.
		MainGame2.Spawner.NextPlaceIndex = 0;
		MainGame2.ScrollOffset = 0f;
		MainGame2.StageView.Scroller.SetPosition(0f);
		// Text that does not parse, such as an emptied box, leaves the start frame last typed.
		int frame;
		if (int.TryParse(startFrameBox.Text, out frame))
		{
			MainGame2.PlayStartFrame = frame;
		}
		// Advances NextPlaceIndex past every placement whose birthcnt is below the current frame.
		// It stops at the first entry whose birthcnt is equal to or later than the frame, or at
		// the end of the list. With birthcnt 0, 100, 200 and frame 150, the loop goes 0 to 1 to 2
		// and stops, because 150 > 200 is false. The records come from
		// PlaceDataList[PlaceListIndex], which is not necessarily the group open in the editor.
		if (MainGame2.StartFromFrame)
		{
			MainGame2.CurrentFrame = MainGame2.PlayStartFrame;
			if (MainGame2.Spawner.NextPlaceIndex < MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata.Count)
			{
				while (MainGame2.CurrentFrame > MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata[MainGame2.Spawner.NextPlaceIndex].birthcnt)
				{
					MainGame2.Spawner.NextPlaceIndex++;
					if (MainGame2.Spawner.NextPlaceIndex >= MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata.Count)
					{
						break;
					}
				}
			}
		}
		// The title stage runs the same skip whether or not StartFromFrame is set, so it always
		// begins at PlayStartFrame. If both conditions hold, the second loop starts from where the
		// first one stopped and moves no further.
		if (MainGame2.CurrentStage == LevelId.TITLE)
		{
			MainGame2.CurrentFrame = MainGame2.PlayStartFrame;
			if (MainGame2.Spawner.NextPlaceIndex < MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata.Count)
			{
				while (MainGame2.CurrentFrame > MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata[MainGame2.Spawner.NextPlaceIndex].birthcnt)
				{
					MainGame2.Spawner.NextPlaceIndex++;
					if (MainGame2.Spawner.NextPlaceIndex >= MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata.Count)
					{
						break;
					}
				}
			}
		}
		// The stage timer takes the start frame so that timer-driven events line up with the
		// skipped placements. When no skip happened, CurrentFrame is 0.
		MainGame2.StageTimer = MainGame2.CurrentFrame;
		MainGame2.StageManager.Load(0, (int)MainGame2.CurrentStage);
		// FadeCounter and IntroTimer are both set to 180 after the load call, so the load cannot
		// overwrite them.
		MainGame2.StageManager.FadeCounter = 180;
		MainGame2.IntroTimer = 180;
		MainGame2.MusicPlayer.Start();
	}

	/// <summary>
	/// Builds a new Placedata from the selected record and keeps it in placeDataA, which serves as
	/// the clipboard. It must run before a paste, which reads that field.
	/// </summary>
	private void OnCopyPlacementClicked(object sender, EventArgs e)
	{
		placeDataA = new Placedata(MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex]);
	}

	/// <summary>
	/// Replaces the selected record with a new Placedata built from the clipboard but keeps the
	/// target's own birthcnt, so the pasted entry keeps its spawn frame. A new object is built on
	/// each paste, so pasting twice gives two separate records.
	/// </summary>
	private void OnPastePlacementClicked(object sender, EventArgs e)
	{
		int selectedIndex = placeListBox.SelectedIndex;
		int birthcnt = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].birthcnt;
		MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex] = new Placedata(placeDataA);
		MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].birthcnt = birthcnt;
		// RefreshPlaceList runs first, then the earlier row is selected again, then the controls
		// are reloaded to show the pasted values.
		RefreshPlaceList();
		placeListBox.SelectedIndex = selectedIndex;
		LoadSelectedPlacement();
	}

	private void HandlePlaceholderClickB(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Delegates to StageManager.Reload; no editor state is changed here.
	/// </summary>
	private void OnRefreshClicked(object sender, EventArgs e)
	{
		MainGame2.StageManager.Reload();
	}

	/// <summary>
	/// Lists the skinned mesh's sphere bone names and model bone names. It reads SkinnedMesh only,
	/// whatever the current isAnimatedModel value.
	/// </summary>
	private void PopulateBoneLists()
	{
		sphereList.Items.Clear();
		modelBoneList.Items.Clear();
		for (int i = 0; i < MainGame2.ModelViewer.SkinnedMesh.Spheres.Length; i++)
		{
			sphereList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Spheres[i].BoneName);
		}
		for (int j = 0; j < MainGame2.ModelViewer.SkinnedMesh.Model.Bones.Count; j++)
		{
			modelBoneList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Model.Bones[j].Name);
		}
	}

	/// <summary>
	/// Switches the previewed model to the index chosen in cameraIndexList. The same index also
	/// sets the controller's GunType, and isAnimatedModel is recomputed from it. Every later sphere
	/// handler uses that flag to pick which mesh to edit.
	/// </summary>
	private void OnBoneSetSelected(object sender, EventArgs e)
	{
		MainGame2.ModelViewer.SelectModel(cameraIndexList.SelectedIndex);
		isAnimatedModel = MainGame2.IsAnimatedModel(cameraIndexList.SelectedIndex);
		MainGame2.Controller.GunType = cameraIndexList.SelectedIndex;
		// The controller gets the Rig of the mesh that isAnimatedModel selects, so it follows the
		// same mesh as the sphere editor.
		MainGame2.Controller.Model = (isAnimatedModel ? MainGame2.ModelViewer.AnimatedMesh : MainGame2.ModelViewer.SkinnedMesh).Rig;
		MainGame2.Controller.IsActive = true;
		// Both lists are cleared before RefreshMuzzleList and the refill, so no names from the
		// previous model remain.
		sphereList.Items.Clear();
		modelBoneList.Items.Clear();
		RefreshMuzzleList();
		if (isAnimatedModel)
		{
			for (int i = 0; i < MainGame2.ModelViewer.AnimatedMesh.Spheres.Length; i++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.AnimatedMesh.Spheres[i].BoneName);
			}
			// The animated mesh's bone names come from the keys of a dictionary, so their order
			// follows dictionary enumeration, not bone index. The skinned branch lists bones in
			// index order.
			foreach (KeyValuePair<string, int> boneIndex in MainGame2.ModelViewer.AnimatedMesh.Data.BoneIndices)
			{
				modelBoneList.Items.Add(boneIndex.Key);
			}
			return;
		}
		for (int i = 0; i < MainGame2.ModelViewer.SkinnedMesh.Spheres.Length; i++)
		{
			sphereList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Spheres[i].BoneName);
		}
		for (int i = 0; i < MainGame2.ModelViewer.SkinnedMesh.Model.Bones.Count; i++)
		{
			modelBoneList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Model.Bones[i].Name);
		}
	}

	/// <summary>
	/// Removes the selected sphere from the active mesh and rebuilds the list from the mesh's
	/// Spheres array, so list rows and array slots match afterwards.
	/// </summary>
	private void OnRemoveBoneClicked(object sender, EventArgs e)
	{
		// IsUpdatingSpheres is true only while the array changes and the list is rebuilt, and it
		// is cleared before the selection is reset.
		MainGame2.ModelViewer.IsUpdatingSpheres = true;
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.RemoveSphere(sphereList.SelectedIndex);
			sphereList.Items.Clear();
			for (int i = 0; i < MainGame2.ModelViewer.AnimatedMesh.Spheres.Length; i++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.AnimatedMesh.Spheres[i].BoneName);
			}
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.RemoveSphere(sphereList.SelectedIndex);
			sphereList.Items.Clear();
			for (int i = 0; i < MainGame2.ModelViewer.SkinnedMesh.Spheres.Length; i++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Spheres[i].BoneName);
			}
		}
		MainGame2.ModelViewer.IsUpdatingSpheres = false;
		// The selection returns to the first sphere, or to nothing when none remain.
		// selectedSphereIndex is 0 in both cases, so later edits target slot 0.
		selectedSphereIndex = 0;
		if (sphereList.Items.Count > 0)
		{
			sphereList.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// Adds a sphere on the bone last picked in modelBoneList. That bone name is null until
	/// OnBoneNameSelected has run. The skinned mesh also receives the list index of that bone.
	/// </summary>
	private void OnAddBoneClicked(object sender, EventArgs e)
	{
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.AddSphere(selectedBoneName);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.AddSphere(selectedBoneName, modelBoneList.SelectedIndex);
		}
		// The list is appended to rather than rebuilt. It stays in line with Spheres only if
		// AddSphere places the new sphere at the end of the array.
		sphereList.Items.Add(selectedBoneName);
	}

	/// <summary>
	/// Stores the picked bone name on the form and on the model viewer, then looks for a mesh with
	/// the same name in the active model.
	/// </summary>
	private void OnBoneNameSelected(object sender, EventArgs e)
	{
		selectedBoneName = (string)modelBoneList.SelectedItem;
		MainGame2.ModelViewer.SelectedBoneName = selectedBoneName;
		// Shows the index of the first mesh whose name equals the bone name. When no mesh matches,
		// meshIndexBox keeps its previous text.
		for (int i = 0; i < (isAnimatedModel ? MainGame2.ModelViewer.AnimatedMesh : MainGame2.ModelViewer.SkinnedMesh).Model.Meshes.Count; i++)
		{
			if (selectedBoneName == (isAnimatedModel ? MainGame2.ModelViewer.AnimatedMesh : MainGame2.ModelViewer.SkinnedMesh).Model.Meshes[i].Name)
			{
				meshIndexBox.Text = i.ToString();
				break;
			}
		}
	}

	/// <summary>
	/// Makes the selected list row the active sphere and loads its values into the radius box, the
	/// collision type list and every slider. sphereList.SelectedItem must not be null, since
	/// ToString is called on it.
	/// </summary>
	private void OnBoneSelected(object sender, EventArgs e)
	{
		sphereIndexBox.Text = sphereList.SelectedIndex.ToString();
		MainGame2.ModelViewer.SelectedBoneName = sphereList.SelectedItem.ToString();
		selectedSphereIndex = sphereList.SelectedIndex;
		SkinnedSphere[] spheres = isAnimatedModel ? MainGame2.ModelViewer.AnimatedMesh.Spheres : MainGame2.ModelViewer.SkinnedMesh.Spheres;
		SkinnedSphere sphere = spheres[selectedSphereIndex];
		// The animated branch passes each value times ten, truncated, to the Set methods. The
		// skinned branch passes each value truncated only. Each Set method moves its bars, formats
		// the text box and writes its result back into the same sphere.
		if (isAnimatedModel)
		{
			radiusBox.Text = MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Radius.ToString();
			collisionTypeCombo.SelectedIndex = MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CollisionType;
			SetRadius((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Radius * 10f));
			SetOffsetX((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.X * 10f));
			SetOffsetY((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.Y * 10f));
			SetOffsetZ((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.Z * 10f));
			SetSizeX((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.X * 10f));
			SetSizeY((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.Y * 10f));
			SetSizeZ((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.Z * 10f));
			SetCapsuleTargetX((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.X * 10f));
			SetCapsuleTargetY((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Y * 10f));
			SetCapsuleTargetZ((int)(MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Z * 10f));
		}
		else
		{
			radiusBox.Text = MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Radius.ToString();
			collisionTypeCombo.SelectedIndex = MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CollisionType;
			SetRadius((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Radius);
			SetOffsetX((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.X);
			SetOffsetY((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.Y);
			SetOffsetZ((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.Z);
			SetSizeX((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.X);
			SetSizeY((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.Y);
			SetSizeZ((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.Z);
			SetCapsuleTargetX((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.X);
			SetCapsuleTargetY((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Y);
			SetCapsuleTargetZ((int)MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Z);
		}
		spheres[selectedSphereIndex] = sphere;
	}

	private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
	{
		MainGame2.IsEditorOpen = false;
	}

	/// <summary>
	/// Stores the chosen collision type on the active sphere. It then enables the panels for that
	/// type.
	/// </summary>
	private void OnCollisionTypeChanged(object sender, EventArgs e)
	{
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CollisionType = collisionTypeCombo.SelectedIndex;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CollisionType = collisionTypeCombo.SelectedIndex;
		}
		// Radius stays enabled for types 0 to 4. Type 1 adds the capsule target, type 2 adds both
		// size and capsule target, and type 3 adds size. Any other index, such as -1, leaves the
		// panels as they were.
		switch (collisionTypeCombo.SelectedIndex)
		{
		case 0:
			radiusPanel.Enabled = true;
			sizePanel.Enabled = false;
			capsuleTargetPanel.Enabled = false;
			break;
		case 1:
			radiusPanel.Enabled = true;
			sizePanel.Enabled = false;
			capsuleTargetPanel.Enabled = true;
			break;
		case 2:
			radiusPanel.Enabled = true;
			sizePanel.Enabled = true;
			capsuleTargetPanel.Enabled = true;
			break;
		case 3:
			radiusPanel.Enabled = true;
			sizePanel.Enabled = true;
			capsuleTargetPanel.Enabled = false;
			break;
		case 4:
			radiusPanel.Enabled = true;
			sizePanel.Enabled = false;
			capsuleTargetPanel.Enabled = false;
			break;
		}
	}

	/// <summary>
	/// The radius, offset, size and capsule target text handlers have no focus guard, so text set
	/// by the Set methods is written as well. Text that does not parse is ignored.
	/// </summary>
	private void OnRadiusChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(radiusBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Radius = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Radius = value;
		}
	}

	/// <summary>
	/// The scroll bar and the track bar both route through SetRadius, so whichever one moves, the
	/// other controls follow.
	/// </summary>
	private void OnRadiusScrolled(object sender, ScrollEventArgs e)
	{
		SetRadius(radiusScrollBar.Value);
	}

	private void OnRadiusTrackChanged(object sender, EventArgs e)
	{
		SetRadius(radiusTrackBar.Value);
	}

	/// <summary>
	/// Sets both bars and the box to one integer and stores that integer as the radius, by
	/// formatting it into the box and parsing it back. TrackBar and ScrollBar throw when Value is
	/// outside their Minimum to Maximum range, so callers must pass values within the bars' ranges.
	/// </summary>
	private void SetRadius(int value)
	{
		radiusTrackBar.Value = value;
		radiusScrollBar.Value = value;
		radiusBox.Text = value.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Radius = float.Parse(radiusBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Radius = float.Parse(radiusBox.Text);
		}
	}

	private void OnOffsetXChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(offsetXBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.X = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.X = value;
		}
	}

	private void OnOffsetXScrolled(object sender, ScrollEventArgs e)
	{
		SetOffsetX(offsetXScrollBar.Value);
	}

	private void OnOffsetXTrackChanged(object sender, EventArgs e)
	{
		SetOffsetX(offsetXTrackBar.Value);
	}

	/// <summary>
	/// The integer is converted to float, formatted and parsed back, so the stored offset equals
	/// the slider value. For example, 25 is shown as "25" and stored as 25. The Y, Z and size
	/// setters follow the same steps.
	/// </summary>
	private void SetOffsetX(int value)
	{
		offsetXTrackBar.Value = value;
		offsetXScrollBar.Value = value;
		float offset = value;
		offsetXBox.Text = offset.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.X = float.Parse(offsetXBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.X = float.Parse(offsetXBox.Text);
		}
	}

	private void OnOffsetYChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(offsetYBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.Y = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.Y = value;
		}
	}

	private void OnOffsetYScrolled(object sender, ScrollEventArgs e)
	{
		SetOffsetY(offsetYScrollBar.Value);
	}

	private void OnOffsetYTrackChanged(object sender, EventArgs e)
	{
		SetOffsetY(offsetYTrackBar.Value);
	}

	private void SetOffsetY(int value)
	{
		offsetYTrackBar.Value = value;
		offsetYScrollBar.Value = value;
		float offset = value;
		offsetYBox.Text = offset.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.Y = float.Parse(offsetYBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.Y = float.Parse(offsetYBox.Text);
		}
	}

	private void OnOffsetZChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(offsetZBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.Z = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.Z = value;
		}
	}

	private void OnOffsetZScrolled(object sender, ScrollEventArgs e)
	{
		SetOffsetZ(offsetZScrollBar.Value);
	}

	private void OnOffsetZTrackChanged(object sender, EventArgs e)
	{
		SetOffsetZ(offsetZTrackBar.Value);
	}

	private void SetOffsetZ(int value)
	{
		offsetZTrackBar.Value = value;
		offsetZScrollBar.Value = value;
		float offset = value;
		offsetZBox.Text = offset.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Offset.Z = float.Parse(offsetZBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Offset.Z = float.Parse(offsetZBox.Text);
		}
	}

	private void OnSizeXChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(sizeXBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.X = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.X = value;
		}
	}

	private void OnSizeXScrolled(object sender, ScrollEventArgs e)
	{
		SetSizeX(sizeXScrollBar.Value);
	}

	private void OnSizeXTrackChanged(object sender, EventArgs e)
	{
		SetSizeX(sizeXTrackBar.Value);
	}

	private void SetSizeX(int value)
	{
		sizeXTrackBar.Value = value;
		sizeXScrollBar.Value = value;
		float size = value;
		sizeXBox.Text = size.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.X = float.Parse(sizeXBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.X = float.Parse(sizeXBox.Text);
		}
	}

	private void OnSizeYChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(sizeYBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.Y = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.Y = value;
		}
	}

	private void OnSizeYScrolled(object sender, ScrollEventArgs e)
	{
		SetSizeY(sizeYScrollBar.Value);
	}

	private void OnSizeYTrackChanged(object sender, EventArgs e)
	{
		SetSizeY(sizeYTrackBar.Value);
	}

	private void SetSizeY(int value)
	{
		sizeYTrackBar.Value = value;
		sizeYScrollBar.Value = value;
		float size = value;
		sizeYBox.Text = size.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.Y = float.Parse(sizeYBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.Y = float.Parse(sizeYBox.Text);
		}
	}

	private void OnSizeZChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(sizeZBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.Z = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.Z = value;
		}
	}

	private void OnSizeZScrolled(object sender, ScrollEventArgs e)
	{
		SetSizeZ(sizeZScrollBar.Value);
	}

	private void OnSizeZTrackChanged(object sender, EventArgs e)
	{
		SetSizeZ(sizeZTrackBar.Value);
	}

	private void SetSizeZ(int value)
	{
		sizeZTrackBar.Value = value;
		sizeZScrollBar.Value = value;
		float size = value;
		sizeZBox.Text = size.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].Size.Z = float.Parse(sizeZBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].Size.Z = float.Parse(sizeZBox.Text);
		}
	}

	private void OnCapsuleTargetXChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(capsuleTargetXBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.X = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.X = value;
		}
	}

	private void OnCapsuleTargetXScrolled(object sender, ScrollEventArgs e)
	{
		SetCapsuleTargetX(capsuleTargetXScrollBar.Value);
	}

	private void OnCapsuleTargetXTrackChanged(object sender, EventArgs e)
	{
		SetCapsuleTargetX(capsuleTargetXTrackBar.Value);
	}

	/// <summary>
	/// The slider works in tenths. For example, a value of 25 gives 2.5, and under collision type 2
	/// that is multiplied by 18 to give 45. The result is shown in the box and then parsed back
	/// from it, so the stored coordinate is the formatted value.
	/// </summary>
	private void SetCapsuleTargetX(int value)
	{
		capsuleTargetXTrackBar.Value = value;
		capsuleTargetXScrollBar.Value = value;
		float targetCoordinate = value * 0.1f;
		if (collisionTypeCombo.SelectedIndex == 2)
		{
			targetCoordinate *= 18f;
		}
		capsuleTargetXBox.Text = targetCoordinate.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.X = float.Parse(capsuleTargetXBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.X = float.Parse(capsuleTargetXBox.Text);
		}
	}

	private void OnCapsuleTargetYChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(capsuleTargetYBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Y = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Y = value;
		}
	}

	private void OnCapsuleTargetYScrolled(object sender, ScrollEventArgs e)
	{
		SetCapsuleTargetY(capsuleTargetYScrollBar.Value);
	}

	private void OnCapsuleTargetYTrackChanged(object sender, EventArgs e)
	{
		SetCapsuleTargetY(capsuleTargetYTrackBar.Value);
	}

	private void SetCapsuleTargetY(int value)
	{
		capsuleTargetYTrackBar.Value = value;
		capsuleTargetYScrollBar.Value = value;
		float targetCoordinate = value * 0.1f;
		if (collisionTypeCombo.SelectedIndex == 2)
		{
			targetCoordinate *= 18f;
		}
		capsuleTargetYBox.Text = targetCoordinate.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Y = float.Parse(capsuleTargetYBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Y = float.Parse(capsuleTargetYBox.Text);
		}
	}

	private void OnCapsuleTargetZChanged(object sender, EventArgs e)
	{
		float value;
		if (!float.TryParse(capsuleTargetZBox.Text, out value))
		{
			return;
		}
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Z = value;
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Z = value;
		}
	}

	private void OnCapsuleTargetZScrolled(object sender, ScrollEventArgs e)
	{
		SetCapsuleTargetZ(capsuleTargetZScrollBar.Value);
	}

	private void OnCapsuleTargetZTrackChanged(object sender, EventArgs e)
	{
		SetCapsuleTargetZ(capsuleTargetZTrackBar.Value);
	}

	private void SetCapsuleTargetZ(int value)
	{
		// Only the Z capsule setter clamps, and only at the track bar's Maximum. Values below
		// Minimum, or above the scroll bar's own Maximum, are passed on unchanged.
		if (value > capsuleTargetZTrackBar.Maximum)
		{
			value = capsuleTargetZTrackBar.Maximum;
		}
		capsuleTargetZTrackBar.Value = value;
		capsuleTargetZScrollBar.Value = value;
		float targetCoordinate = value * 0.1f;
		if (collisionTypeCombo.SelectedIndex == 2)
		{
			targetCoordinate *= 18f;
		}
		capsuleTargetZBox.Text = targetCoordinate.ToString();
		if (isAnimatedModel)
		{
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Z = float.Parse(capsuleTargetZBox.Text);
		}
		else
		{
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex].CapsuleTargetPos.Z = float.Parse(capsuleTargetZBox.Text);
		}
	}

	/// <summary>
	/// Swaps the selected sphere with the one above it and keeps it selected. The first sphere, or
	/// no selection, does not move.
	/// </summary>
	private void OnMoveBoneUpClicked(object sender, EventArgs e)
	{
		// Reads the selection again rather than trusting selectedSphereIndex. A value below 1
		// covers both the first row (0) and no selection (-1).
		selectedSphereIndex = sphereList.SelectedIndex;
		if (selectedSphereIndex < 1)
		{
			return;
		}
		if (isAnimatedModel)
		{
			SkinnedSphere skinnedSphere = MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex];
			// Swaps the two sphere slots in place, then rebuilds the list from the array so names
			// match the new order.
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex] = MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex - 1];
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex - 1] = skinnedSphere;
			sphereList.Items.Clear();
			for (int i = 0; i < MainGame2.ModelViewer.AnimatedMesh.Spheres.Length; i++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.AnimatedMesh.Spheres[i].BoneName);
			}
			// Selects the row the sphere moved to. For example, from row 3 the sphere swaps with
			// row 2 and row 2 becomes selected. selectedSphereIndex itself still holds the old
			// row.
			sphereList.SelectedIndex = selectedSphereIndex - 1;
		}
		else
		{
			SkinnedSphere skinnedSphere = MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex];
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex] = MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex - 1];
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex - 1] = skinnedSphere;
			sphereList.Items.Clear();
			for (int j = 0; j < MainGame2.ModelViewer.SkinnedMesh.Spheres.Length; j++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Spheres[j].BoneName);
			}
			sphereList.SelectedIndex = selectedSphereIndex - 1;
		}
	}

	/// <summary>
	/// Mirror of the move up: the last sphere, or no selection, does not move.
	/// </summary>
	private void OnMoveBoneDownClicked(object sender, EventArgs e)
	{
		selectedSphereIndex = sphereList.SelectedIndex;
		// The list's item count sets the bound: the last row and -1 both return early, and every
		// other row swaps with the row below.
		if (selectedSphereIndex < 0 || selectedSphereIndex >= sphereList.Items.Count - 1)
		{
			return;
		}
		if (isAnimatedModel)
		{
			SkinnedSphere skinnedSphere = MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex];
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex] = MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex + 1];
			MainGame2.ModelViewer.AnimatedMesh.Spheres[selectedSphereIndex + 1] = skinnedSphere;
			sphereList.Items.Clear();
			for (int i = 0; i < MainGame2.ModelViewer.AnimatedMesh.Spheres.Length; i++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.AnimatedMesh.Spheres[i].BoneName);
			}
			sphereList.SelectedIndex = selectedSphereIndex + 1;
		}
		else
		{
			SkinnedSphere skinnedSphere = MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex];
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex] = MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex + 1];
			MainGame2.ModelViewer.SkinnedMesh.Spheres[selectedSphereIndex + 1] = skinnedSphere;
			sphereList.Items.Clear();
			for (int j = 0; j < MainGame2.ModelViewer.SkinnedMesh.Spheres.Length; j++)
			{
				sphereList.Items.Add(MainGame2.ModelViewer.SkinnedMesh.Spheres[j].BoneName);
			}
			sphereList.SelectedIndex = selectedSphereIndex + 1;
		}
	}

	private void HandlePlaceholderClickC(object sender, EventArgs e)
	{
	}

	private void HandlePlaceholderClickD(object sender, EventArgs e)
	{
	}

	private void HandlePlaceholderClickE(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Copies param[0] to param[6] of the selected motion command into the seven spinners. It then
	/// sets the help text and which of the five secondary spinners are enabled, based on the
	/// transform mode.
	/// </summary>
	private void LoadCommandParameters()
	{
		// Any exception here is swallowed. Examples are a command or param index out of range, or
		// a value outside a spinner's Minimum and Maximum. Spinners set before the failure keep
		// their new values and the rest keep their old ones.
		try
		{
			primaryValueSpinnerA.Value = motionData.command[selectedCommandIndex].param[0];
			primaryValueSpinnerB.Value = motionData.command[selectedCommandIndex].param[1];
			secondaryValueSpinnerA.Value = motionData.command[selectedCommandIndex].param[2];
			secondaryValueSpinnerB.Value = motionData.command[selectedCommandIndex].param[3];
			secondaryValueSpinnerC.Value = motionData.command[selectedCommandIndex].param[4];
			secondaryValueSpinnerD.Value = motionData.command[selectedCommandIndex].param[5];
			secondaryValueSpinnerE.Value = motionData.command[selectedCommandIndex].param[6];
		}
		catch
		{
		}
		// Only mode 4 enables all five secondary spinners. Mode 6 enables A and B, and modes 7 and
		// 11 enable only A. All other listed modes disable all five. An index outside 0 to 13
		// changes neither the label nor the spinners.
		switch (transformModeCombo.SelectedIndex)
		{
		case 0:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610569);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 1:
			// Modes 1 and 13 clear the help label instead of decoding a text.
			commandHelpLabel.Text = string.Empty;
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 2:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610683);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 3:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610706);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 4:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610731);
			secondaryValueSpinnerA.Enabled = true;
			secondaryValueSpinnerB.Enabled = true;
			secondaryValueSpinnerC.Enabled = true;
			secondaryValueSpinnerD.Enabled = true;
			secondaryValueSpinnerE.Enabled = true;
			break;
		case 5:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610814);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 6:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610843);
			secondaryValueSpinnerA.Enabled = true;
			secondaryValueSpinnerB.Enabled = true;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 7:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610896);
			secondaryValueSpinnerA.Enabled = true;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 8:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610933);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 9:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610992);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		// Mode 10 decodes the same argument as mode 9, so both show the same help text.
		case 10:
			commandHelpLabel.Text = StringResolver.DecodeString(1182610992);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 11:
			commandHelpLabel.Text = StringResolver.DecodeString(1182611019);
			secondaryValueSpinnerA.Enabled = true;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 12:
			commandHelpLabel.Text = StringResolver.DecodeString(1182611052);
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		case 13:
			commandHelpLabel.Text = string.Empty;
			secondaryValueSpinnerA.Enabled = false;
			secondaryValueSpinnerB.Enabled = false;
			secondaryValueSpinnerC.Enabled = false;
			secondaryValueSpinnerD.Enabled = false;
			secondaryValueSpinnerE.Enabled = false;
			break;
		}
	}

	/// <summary>
	/// Makes the list row the selected command and stores modelCommand in that slot. The store is
	/// skipped while suppressUpdates is true.
	/// </summary>
	private void SaveCommandSelection()
	{
		selectedCommandIndex = commandListBox.SelectedIndex;
		if (!suppressUpdates)
		{
			motionData.command[selectedCommandIndex] = modelCommand;
		}
	}

	/// <summary>
	/// Loads the command at the list selection into modelCommand and the spinners while
	/// suppressUpdates is true. Any code that checks the flag during LoadCommandParameters
	/// therefore sees true.
	/// </summary>
	private void SwitchCommandEditing()
	{
		suppressUpdates = true;
		selectedCommandIndex = commandListBox.SelectedIndex;
		modelCommand = motionData.command[selectedCommandIndex];
		LoadCommandParameters();
		suppressUpdates = false;
		// By this point the flag is false again, so the check passes and the command just read is
		// stored back in the same slot.
		selectedCommandIndex = commandListBox.SelectedIndex;
		if (!suppressUpdates)
		{
			motionData.command[selectedCommandIndex] = modelCommand;
		}
	}
}
