/*
 * Event handlers for an editor form that edits game data held in static lists on MainGame2: camera
 * path keys and camera commands, muzzle entries, placement records, move and attack command
 * parameters, challenge values, and which stage group is loaded. Most handlers find the record
 * through a stored selection index (selectedPathIndex, selectedCameraCommandIndex,
 * selectedPlaceGroupIndex and others) or a list box's SelectedIndex, parse a text box, and write
 * one field. Value handlers usually check Focused, so text that the Load methods put into a box is
 * not written back. List edits such as insert, remove, swap and paste change the underlying List
 * first, then rebuild the list box and set its selection again. Two mouse handlers turn horizontal
 * drag distance, scaled by zoomScale, into new numeric text.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.XPath;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using Microsoft.VisualBasic;

public sealed partial class EditorForm
{
    /// <summary>
    /// Rebuilds the path key list box with one line per key: the point's text, a separator string
    /// from StringResolver, then the handle's text.
    /// </summary>
    private void RefreshPathkeyList()
    {
        pathkeyListBox.Items.Clear();
        // Items are added in list order, so a list box index equals the index into the pathkey
        // list that the point and handle handlers use through selectedPathkeyIndex.
        foreach (Pipeline.Pathkey pathkey in MainGame2.PathDataList[selectedPathIndex].pathkey)
        {
            pathkeyListBox.Items.Add(pathkey.point.ToString() + StringResolver.DecodeString(1182628401) + pathkey.handle.ToString());
        }
    }

    private void HandleCameraSelectionChanged(object sender, EventArgs e)
    {
        LoadCameraCommandFields();
    }

    /// <summary>
    /// Writes to the key only while the user is typing in the box and the text parses. For example,
    /// typing "-2.5" passes through "-", which fails TryParse and writes nothing, then "-2", then
    /// "-2.5". The key edited is chosen by selectedPathIndex and selectedPathkeyIndex, not by this
    /// box.
    /// </summary>
    private void HandlePathPointXChanged(object sender, EventArgs e)
    {
        float value;
        if (pathPointXBox.Focused == true && float.TryParse(pathPointXBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].point.X = value;
        }
    }

    private void HandlePathPointYChanged(object sender, EventArgs e)
    {
        float value;
        if (pathPointYBox.Focused == true && float.TryParse(pathPointYBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].point.Y = value;
        }
    }

    private void HandlePathPointZChanged(object sender, EventArgs e)
    {
        float value;
        if (pathPointZBox.Focused == true && float.TryParse(pathPointZBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].point.Z = value;
        }
    }

    /// <summary>
    /// Same focus-and-parse rule as the point handlers, applied to the key's handle instead of its
    /// point.
    /// </summary>
    private void HandlePathHandleXChanged(object sender, EventArgs e)
    {
        float value;
        if (pathHandleXBox.Focused == true && float.TryParse(pathHandleXBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].handle.X = value;
        }
    }

    private void HandlePathHandleYChanged(object sender, EventArgs e)
    {
        float value;
        if (pathHandleYBox.Focused == true && float.TryParse(pathHandleYBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].handle.Y = value;
        }
    }

    private void HandlePathHandleZChanged(object sender, EventArgs e)
    {
        float value;
        if (pathHandleZBox.Focused == true && float.TryParse(pathHandleZBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].handle.Z = value;
        }
    }

    /// <summary>
    /// Rebuilds the camera command list box. Each line is the frame number, a separator string, and
    /// cmdtype cast to CameraMotion, which shows the enum member's name when the value is defined
    /// and the bare number otherwise.
    /// </summary>
    private void RefreshCameraCommandList()
    {
        cameraCommandListBox.Items.Clear();

        // The counter i moves in step with the foreach, so camcmd[i] is the same element as
        // command.
        int i = 0;
        foreach (Pipeline.Cameracmd command in MainGame2.PathDataList[selectedPathIndex].camcmd)
        {
            cameraCommandListBox.Items.Add(MainGame2.PathDataList[selectedPathIndex].camcmd[i].frame.ToString() + StringResolver.DecodeString(1182625036) + (CameraMotion)command.cmdtype);
            i++;
        }
    }

    /// <summary>
    /// The only place that sets selectedCameraCommandIndex, which every camera value handler, the
    /// type handler and the move methods read. With no selection (-1) the boxes keep whatever they
    /// showed before.
    /// </summary>
    private void LoadCameraCommandFields()
    {
        selectedCameraCommandIndex = cameraCommandListBox.SelectedIndex;

        if (selectedCameraCommandIndex >= 0)
        {
            // These Text assignments happen while the boxes are not focused, so the matching
            // change handlers ignore them and do not write the values back.
            cameraFrameBox.Text = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].frame.ToString();
            cameraValue1Box.Text = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value1.ToString();
            cameraValue2Box.Text = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value2.ToString();
            cameraValue3Box.Text = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value3.ToString();
            cameraValue4Box.Text = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value4.ToString();
            cameraValue5Box.Text = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value5.ToString();
            // The combo's item order must match the cmdtype numbering, because the raw number is
            // used directly as the item index.
            kindIndexList.SelectedIndex = MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].cmdtype;
        }
    }

    /// <summary>
    /// Stores the combo's item index as the path's pathtype number, only when the user changed the
    /// combo.
    /// </summary>
    private void HandlePathTypeChanged(object sender, EventArgs e)
    {
        if (flagIndexList.Focused == true)
        {
            MainGame2.PathDataList[selectedPathIndex].pathtype = flagIndexList.SelectedIndex;
        }
    }

    /// <summary>
    /// The frame is parsed as an integer, so text such as "12.5" fails TryParse and leaves the
    /// frame unchanged.
    /// </summary>
    private void HandleCameraFrameChanged(object sender, EventArgs e)
    {
        int value;
        if (cameraFrameBox.Focused == true && int.TryParse(cameraFrameBox.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].frame = value;
        }
    }

    private void HandleCameraValue1Changed(object sender, EventArgs e)
    {
        float value;
        if (cameraValue1Box.Focused == true && float.TryParse(cameraValue1Box.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value1 = value;
        }
    }

    private void HandleCameraValue2Changed(object sender, EventArgs e)
    {
        float value;
        if (cameraValue2Box.Focused == true && float.TryParse(cameraValue2Box.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value2 = value;
        }
    }

    private void HandleCameraValue3Changed(object sender, EventArgs e)
    {
        float value;
        if (cameraValue3Box.Focused == true && float.TryParse(cameraValue3Box.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value3 = value;
        }
    }

    private void HandleCameraValue4Changed(object sender, EventArgs e)
    {
        float value;
        if (cameraValue4Box.Focused == true && float.TryParse(cameraValue4Box.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value4 = value;
        }
    }

    private void HandleCameraValue5Changed(object sender, EventArgs e)
    {
        float value;
        if (cameraValue5Box.Focused == true && float.TryParse(cameraValue5Box.Text, out value))
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].value5 = value;
        }
    }

    /// <summary>
    /// Inserts a new default command just after the selected one, or at the start when nothing is
    /// selected. For example, with item 2 selected the new command goes to index 3. The refresh
    /// that follows clears the list box, so no item is selected afterward.
    /// </summary>
    private void InsertCameraCommand(object sender, EventArgs e)
    {
        int i = cameraCommandListBox.SelectedIndex;
        Pipeline.Cameracmd command = new Pipeline.Cameracmd();

        if (cameraCommandListBox.SelectedIndex != -1)
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd.Insert(i + 1, command);
        }
        else
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd.Insert(0, command);
        }

        RefreshCameraCommandList();
    }

    private void RemoveCameraCommand(object sender, EventArgs e)
    {
        if (cameraCommandListBox.SelectedIndex != -1)
        {
            // RemoveRange with a count of 1 removes only the selected command. The refresh then
            // clears the list box selection.
            MainGame2.PathDataList[selectedPathIndex].camcmd.RemoveRange(cameraCommandListBox.SelectedIndex, 1);
            RefreshCameraCommandList();
        }
    }

    /// <summary>
    /// Keeps a separate Cameracmd built from the selected entry, so later edits to that entry do
    /// not change what will be pasted.
    /// </summary>
    private void CopyCameraCommand(object sender, EventArgs e)
    {
        cameraCommand = new Pipeline.Cameracmd(MainGame2.PathDataList[selectedPathIndex].camcmd[cameraCommandListBox.SelectedIndex]);
    }

    /// <summary>
    /// Replaces the selected command with a new object built from the copied one, so repeated
    /// pastes do not share one instance. The index is saved first because RefreshCameraCommandList
    /// clears the items and the selection, and then it is restored and the fields are reloaded.
    /// </summary>
    private void PasteCameraCommand(object sender, EventArgs e)
    {
        int i = cameraCommandListBox.SelectedIndex;
        MainGame2.PathDataList[selectedPathIndex].camcmd[cameraCommandListBox.SelectedIndex] = new Pipeline.Cameracmd(cameraCommand);
        
        RefreshCameraCommandList();
        cameraCommandListBox.SelectedIndex = i;
        LoadCameraCommandFields();
    }

    /// <summary>
    /// Reverse on a range of two swaps the selected command with the one above it. For example,
    /// with index 3, Reverse(2, 2) swaps entries 2 and 3. selectedCameraCommandIndex is reassigned
    /// only by LoadCameraCommandFields, so the last line reselects the moved entry only when the
    /// decrement has run that method through the list's selection handling.
    /// </summary>
    private void MoveCameraCommandUp(object sender, EventArgs e)
    {
        MainGame2.PathDataList[selectedPathIndex].camcmd.Reverse(selectedCameraCommandIndex - 1, 2);
        cameraCommandListBox.SelectedIndex -= 1;
        RefreshCameraCommandList();
        cameraCommandListBox.SelectedIndex = selectedCameraCommandIndex;
    }

    /// <summary>
    /// Mirror of the move-up case: Reverse(index, 2) swaps the selected command with the one below
    /// it, and the selection moves down one place.
    /// </summary>
    private void MoveCameraCommandDown(object sender, EventArgs e)
    {
        MainGame2.PathDataList[selectedPathIndex].camcmd.Reverse(selectedCameraCommandIndex, 2);
        cameraCommandListBox.SelectedIndex += 1;
        RefreshCameraCommandList();
        cameraCommandListBox.SelectedIndex = selectedCameraCommandIndex;
    }

    /// <summary>
    /// After the type is stored, the list is rebuilt so the line shows the new CameraMotion name.
    /// The rebuild also clears the selection.
    /// </summary>
    private void HandleCameraCommandTypeChanged(object sender, EventArgs e)
    {
        if (kindIndexList.Focused == true)
        {
            MainGame2.PathDataList[selectedPathIndex].camcmd[selectedCameraCommandIndex].cmdtype = kindIndexList.SelectedIndex;
            RefreshCameraCommandList();
        }
    }

    private void HandleRunClick(object sender, EventArgs e)
    {
        MainGame2.Preview.Run();
    }

    private void HandleIdleEvent1(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Builds the handle from the point X, Y and Z boxes, so the handle is set to the point values
    /// as typed. All three boxes must hold numbers, because float.Parse throws on any other text.
    /// The key is then reloaded into the form.
    /// </summary>
    private void ApplyPathHandleFromFields(object sender, EventArgs e)
    {
        Microsoft.Xna.Framework.Vector3 handle = new Vector3(float.Parse(pathPointXBox.Text), float.Parse(pathPointYBox.Text), float.Parse(pathPointZBox.Text));
        MainGame2.PathDataList[selectedPathIndex].pathkey[selectedPathkeyIndex].handle = handle;
        LoadPathKey();
    }

    private void HandlePathkeyListRefresh(object sender, EventArgs e)
    {
        RefreshPathkeyList();
    }

    /// <summary>
    /// Drag-to-edit for decimal fields, driven by MainGame2's mouse state rather than e. While the
    /// left button is released, the box's value, rounded to 3 decimals, becomes the base. While it
    /// is pressed, the text becomes base + (MouseX - DragStartX) * zoomScale. For example, base
    /// 2.0, start 100, mouse 130 and scale 0.1 give 5. Exceptions from parsing are swallowed, so a
    /// box holding text that is not a number stays as it is.
    /// </summary>
    private void HandleFloatFieldMouse(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            if (((System.Windows.Forms.TextBox)sender).Text != string.Empty
                && MainGame2.PreviousLeftButton == Microsoft.Xna.Framework.Input.ButtonState.Released)
            {
                dragBaseValue = (float)Math.Round(float.Parse(((System.Windows.Forms.TextBox)sender).Text), 3);
            }

            if (MainGame2.LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
            {
                ((System.Windows.Forms.TextBox)sender).Text = ((-MainGame2.DragStartX + MainGame2.MouseX) * zoomScale + dragBaseValue).ToString();
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Integer version of the drag edit. The (int) cast truncates toward zero. For example, base 10
    /// with a drag of +7 at scale 0.1 gives 10.7, shown as 10, and a drag of -7 gives 9.3, shown as
    /// 9.
    /// </summary>
    private void HandleIntFieldMouse(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            if (((System.Windows.Forms.TextBox)sender).Text != string.Empty
                && MainGame2.PreviousLeftButton == Microsoft.Xna.Framework.Input.ButtonState.Released)
            {
                dragBaseInt = int.Parse(((System.Windows.Forms.TextBox)sender).Text);
            }

            if (MainGame2.LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed
                )
            {
                ((System.Windows.Forms.TextBox)sender).Text = ((int)((-MainGame2.DragStartX + MainGame2.MouseX) * zoomScale + dragBaseInt)).ToString();
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// The five step handlers set zoomScale, the amount a field changes per pixel of horizontal
    /// drag in the two mouse handlers.
    /// </summary>
    private void SetStepToOne(object sender, EventArgs e)
    {
        zoomScale = 1.0f;
    }

    private void SetStepToFive(object sender, EventArgs e)
    {
        zoomScale = 5.0f;
    }

    private void SetStepToTenth(object sender, EventArgs e)
    {
        zoomScale = 0.1f;
    }

    private void SetStepToHundredth(object sender, EventArgs e)
    {
        zoomScale = 0.01f;
    }

    private void SetStepToThousandth(object sender, EventArgs e)
    {
        zoomScale = 0.001f;
    }

    /// <summary>
    /// Any value of zero or below is replaced by 1, so "0" or "-2" gives a scale of 1. Text that is
    /// not a number throws from float.Parse before any assignment.
    /// </summary>
    private void ApplyScaleFromText(object sender, EventArgs e)
    {
        MainGame2.Backdrop.Scale = float.Parse(scaleBox.Text);
        if (MainGame2.Backdrop.Scale <= 0) MainGame2.Backdrop.Scale = 1;
    }

    private void ReloadPreviewPanels(object sender, EventArgs e)
    {
        MainGame2.EnemyManager.Reload();
        MainGame2.ShotManager.Reload();
    }

    private void HandleIdleEvent2(object sender, EventArgs e)
    {

    }

    private void SetCurrentSlot(object sender, EventArgs e)
    {
        // The combo's item index is used directly as the slot number.
        MainGame2.CurrentSlot = moveIndexList.SelectedIndex;
    }

    private void RefreshSelectionPanels(object sender, EventArgs e)
    {
        FillAttackNames();
    }

    private void HandleMovementParam1Changed(object sender, EventArgs e)
    {
        if (attackNameList.Focused == true)
        {
            // attackNameList, comboBox6 and bindingIndexList all write param[1] of the same
            // move command, so the last one changed sets it.
            MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] = attackNameList.SelectedIndex;
            LoadParameterSpins();
        }
    }

    /// <summary>
    /// Lists the muzzles of the set chosen by cameraIndexList simply as their indices, 0 to
    /// Count-1. An empty set leaves the list empty.
    /// </summary>
    private void RefreshMuzzleList()
    {
        muzzleListBox.Items.Clear();

        for (int i = 0; i < MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.Count; i++)
        {
            muzzleListBox.Items.Add(i);
        }
    }

    /// <summary>
    /// With no selection, this selects the first muzzle and sets selectedMuzzleIndex to match, so
    /// the list must hold at least one item. Setting SelectedIndex on an empty list box throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void LoadMuzzleFields()
    {
        if (muzzleListBox.SelectedIndex < 0)
        {
            muzzleListBox.SelectedIndex = 0;
            selectedMuzzleIndex = 0;
        }
        muzzleBoneBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].boneIndex.ToString();
        muzzleParentPartsBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].parentPartsIndex.ToString();
        // A ScrollBar's Value setter throws when the value is outside Minimum to Maximum, so the
        // stored boneIndex must lie within the scroll bar's range.
        muzzleBoneScrollBar.Value = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].boneIndex;
        muzzleOffsetXBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].offset.X.ToString();
        muzzleOffsetYBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].offset.Y.ToString();
        muzzleOffsetZBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].offset.Z.ToString();
        muzzleRotationXBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].rotation.X.ToString();
        muzzleRotationYBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].rotation.Y.ToString();
        muzzleRotationZBox.Text = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].rotation.Z.ToString();
    }

    /// <summary>
    /// Swaps the selected muzzle with the one above it using the same two-element Reverse as the
    /// camera commands. Then the list is rebuilt, the selection is restored from
    /// selectedMuzzleIndex, and the fields are reloaded.
    /// </summary>
    private void MoveMuzzleUp(object sender, EventArgs e)
    {

        MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.Reverse(selectedMuzzleIndex - 1, 2);

        muzzleListBox.SelectedIndex -= 1;
        RefreshMuzzleList();
        muzzleListBox.SelectedIndex = selectedMuzzleIndex;
        LoadMuzzleFields();
    }

    /// <summary>
    /// Swaps the selected muzzle with the one below it. The rest follows the move-up order.
    /// </summary>
    private void MoveMuzzleDown(object sender, EventArgs e)
    {
        MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.Reverse(selectedMuzzleIndex, 2);

        muzzleListBox.SelectedIndex += 1;
        RefreshMuzzleList();
        muzzleListBox.SelectedIndex = selectedMuzzleIndex;
        LoadMuzzleFields();
    }

    /// <summary>
    /// When selectedMuzzleIndex is past the end, it is first pulled back to Count. A new muzzle
    /// then goes after the selected one, or at index 0 when the selection is 0. For example, with 3
    /// muzzles and selection 1, it is inserted at 2. With selection 0, it goes ahead of the first.
    /// With -1, nothing is inserted.
    /// </summary>
    private void InsertMuzzle(object sender, EventArgs e)
    {

        if (MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.Count < selectedMuzzleIndex + 1)
        {
            selectedMuzzleIndex = MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.Count;
        }

        if (selectedMuzzleIndex != -1)
        {
            int add = 0;
            if (selectedMuzzleIndex > 0)
            {
                add = 1;
            }

            Pipeline.Muzzle muzzle = new Pipeline.Muzzle();
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.Insert(selectedMuzzleIndex + add, muzzle);

            RefreshMuzzleList();
            LoadMuzzleFields();
        }
    }

    private void HandleIdleEvent3(object sender, EventArgs e)
    {

    }

    private void HandleMuzzleBoneIndexChanged(object sender, EventArgs e)
    {
        int i;
        if (muzzleBoneBox.Focused == true && int.TryParse(muzzleBoneBox.Text, out i))
        {

            // Negative text is stored as 0, so "-3" writes 0. The box itself still shows "-3".
            if (i < 0)
            {
                i = 0;
            }

            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].boneIndex = i;
        }
    }

    private void HandleMuzzleOffsetXChanged(object sender, EventArgs e)
    {
        float value;
        if (muzzleOffsetXBox.Focused == true && float.TryParse(muzzleOffsetXBox.Text, out value))
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].offset.X = value;
        }
    }

    private void HandleMuzzleOffsetYChanged(object sender, EventArgs e)
    {
        float value;
        if (muzzleOffsetYBox.Focused == true && float.TryParse(muzzleOffsetYBox.Text, out value))
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].offset.Y = value;
        }
    }

    private void HandleMuzzleOffsetZChanged(object sender, EventArgs e)
    {
        float value;
        if (muzzleOffsetZBox.Focused == true && float.TryParse(muzzleOffsetZBox.Text, out value))
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].offset.Z = value;
        }
    }

    private void HandleMuzzleRotationXChanged(object sender, EventArgs e)
    {
        float value;
        if (muzzleRotationXBox.Focused == true && float.TryParse(muzzleRotationXBox.Text, out value))
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].rotation.X = value;
        }
    }

    private void HandleMuzzleRotationYChanged(object sender, EventArgs e)
    {
        float value;
        if (muzzleRotationYBox.Focused == true && float.TryParse(muzzleRotationYBox.Text, out value))
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].rotation.Y = value;
        }
    }

    private void HandleMuzzleRotationZChanged(object sender, EventArgs e)
    {
        float value;
        if (muzzleRotationZBox.Focused == true && float.TryParse(muzzleRotationZBox.Text, out value))
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].rotation.Z = value;
        }
    }

    /// <summary>
    /// Keeps selectedMuzzleIndex and the viewer's SelectedMuzzle in step with the list, then loads
    /// the fields. A selection of -1 is turned into 0 by LoadMuzzleFields.
    /// </summary>
    private void HandleMuzzleSelectionChanged(object sender, EventArgs e)
    {
        selectedMuzzleIndex = muzzleListBox.SelectedIndex;
        MainGame2.MuzzleViewer.SelectedMuzzle = selectedMuzzleIndex;
        LoadMuzzleFields();
    }

    /// <summary>
    /// Writes the scroll value as the bone index and mirrors it into the text box. The text box's
    /// own handler writes only when that box has focus.
    /// </summary>
    private void HandleMuzzleBoneScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
        MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].boneIndex = muzzleBoneScrollBar.Value;
        muzzleBoneBox.Text = muzzleBoneScrollBar.Value.ToString();
    }

    private void RemoveMuzzle(object sender, EventArgs e)
    {
        if (muzzleListBox.SelectedIndex != -1)
        {
            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle.RemoveRange(muzzleListBox.SelectedIndex, 1);
            RefreshMuzzleList();
        }
    }

    private void HandleMuzzleFocus(object sender, EventArgs e)
    {
        MainGame2.FocusMuzzle(muzzleListBox.SelectedIndex);
    }

    /// <summary>
    /// Same clamping as the bone index: a negative parent parts index is stored as 0.
    /// </summary>
    private void HandleMuzzleParentPartsIndexChanged(object sender, EventArgs e)
    {
        int i;
        if (muzzleParentPartsBox.Focused == true && int.TryParse(muzzleParentPartsBox.Text, out i))
        {

            if (i < 0)
            {
                i = 0;
            }

            MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].parentPartsIndex = i;
        }
    }

    private void HandleMuzzleParentPartsScroll(object sender, ScrollEventArgs e)
    {
        MainGame2.MuzzleDataList[cameraIndexList.SelectedIndex].muzzle[muzzleListBox.SelectedIndex].parentPartsIndex = muzzleParentPartsScrollBar.Value;
        muzzleParentPartsBox.Text = muzzleParentPartsScrollBar.Value.ToString();
    }

    private void HandleIdleEvent4(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Spawns one enemy using the selected placement's move type, enemy type, attack type, position
    /// and rotation.
    /// </summary>
    private void SpawnPlacedData(object sender, EventArgs e)
    {
        MainGame2.SpawnEnemy(MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].movetype, MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].enemytype, MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].attacktype, MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos, MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot);
    }

    private void HandleLaserCheckChanged(object sender, EventArgs e)
    {
        // Writes only when the user changed the check box and IsShotSelected reports a selection.
        // The shot is chosen by otherSequenceIndex, otherCommandIndex and selectedShotIndex.
        if (laserCheckBox.Focused && IsShotSelected())
        {
            MainGame2.AttackDataList[otherSequenceIndex].cmd[otherCommandIndex].shotcmd[selectedShotIndex].isLaser = laserCheckBox.Checked;
        }
    }

    private void HandleEnemyParam1Changed(object sender, EventArgs e)
    {
        if (comboBox6.Focused == true)
        {
            MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] = comboBox6.SelectedIndex;
            LoadParameterSpins();
        }
    }

    private void HandleEnemyParam2Changed(object sender, EventArgs e)
    {
        // The mode combo's item index is stored as param[2] of the selected move command.
        if (modeIndexList.Focused == true)
        {
            MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[2] = modeIndexList.SelectedIndex;
            LoadParameterSpins();
        }
    }

    /// <summary>
    /// Adds the delta to birthcnt of every placement from the start index to the end index, both
    /// included. For example, start 2, end 4 and delta 10 add 10 to entries 2, 3 and 4. The end and
    /// delta boxes are parsed again on each pass, and a start greater than the end changes nothing
    /// before the refresh.
    /// </summary>
    private void ApplyBirthCountRange(object sender, EventArgs e)
    {
        for (int i = int.Parse(birthRangeStartBox.Text); i <= int.Parse(birthRangeEndBox.Text); i++)
        {
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[i].birthcnt += int.Parse(birthCountDeltaBox.Text);
        }
        RefreshPlaceList();
    }

    private void HandleIdleEvent5(object sender, EventArgs e)
    {

    }

    private void HandleShotParam1Changed(object sender, EventArgs e)
    {
        // These three shot handlers select the attack sequence by
        // shotSequenceListBox.SelectedIndex and the command by otherCommandIndex, and each writes
        // one param slot.
        if (attackIndexList.Focused == true)
        {
            MainGame2.AttackDataList[shotSequenceListBox.SelectedIndex].cmd[otherCommandIndex].param[1] = attackIndexList.SelectedIndex;
        }
    }

    private void HandleShotParam2Changed(object sender, EventArgs e)
    {
        if (moveNameList.Focused == true)
        {
            MainGame2.AttackDataList[shotSequenceListBox.SelectedIndex].cmd[otherCommandIndex].param[2] = moveNameList.SelectedIndex;
        }
    }

    private void HandleShotParam3Changed(object sender, EventArgs e)
    {
        if (attackNameListB.Focused == true)
        {
            MainGame2.AttackDataList[shotSequenceListBox.SelectedIndex].cmd[otherCommandIndex].param[3] = attackNameListB.SelectedIndex;
        }
    }

    private void RefreshAllPanels(object sender, EventArgs e)
    {
        FillAttackNameListB();
        FillMoveNames();
    }

    private void HandleCommandParam1Changed(object sender, EventArgs e)
    {
        // Besides storing the index as param[1], this shows the chosen attack in AttackPreview
        // right away.
        if (bindingIndexList.Focused == true)
        {
            MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].param[1] = bindingIndexList.SelectedIndex;
            MainGame2.AttackPreview.Show(bindingIndexList.SelectedIndex);
        }
    }

    private void HandleShotTargetChanged(object sender, EventArgs e)
    {
        // Attack-side counterpart: stores the index as param[1] of the selected attack command and
        // previews it.
        if (secondBindingIndexList.Focused == true)
        {
            MainGame2.AttackDataList[shotSequenceListBox.SelectedIndex].cmd[otherCommandIndex].param[1] = secondBindingIndexList.SelectedIndex;
            MainGame2.AttackPreview.Show(secondBindingIndexList.SelectedIndex);
        }
    }

    private void ApplyShotTarget(object sender, EventArgs e)
    {
        MainGame2.AttackPreview.Show(secondBindingIndexList.SelectedIndex);
    }

    private void ApplyCommandTarget(object sender, EventArgs e)
    {
        MainGame2.AttackPreview.Show(bindingIndexList.SelectedIndex);
    }

    /// <summary>
    /// Rebuilds the placement list and selects selectedPlaceIndex again.
    /// </summary>
    private void ResetPlacementSelection(object sender, EventArgs e)
    {
        RefreshPlaceList();
        placeListBox.SelectedIndex = selectedPlaceIndex;
    }

    private void SortPlacements(object sender, EventArgs e)
    {
        // List.Sort with no comparer uses Placedata's own comparison to set the order.
        MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata.Sort();
        RefreshPlaceList();
    }

    private void SortShotCommands(object sender, EventArgs e)
    {
        // After sorting, otherCommandIndex selects an index, which may now hold a different
        // command than before the sort.
        MainGame2.AttackDataList[otherSequenceIndex].cmd.Sort();
        RefreshCommandListItems();
        shotCommandListBox.SelectedIndex = otherCommandIndex;
    }

    private void HandlePlacementVar1Changed(object sender, EventArgs e)
    {
        int value;
        // The var handlers accept only whole numbers. Text that fails int.TryParse leaves the
        // field unchanged.
        if (placeVar1Box.Focused == true && int.TryParse(placeVar1Box.Text, out value))
        {
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].var1 = value;
        }
    }

    private void HandlePlacementVar2Changed(object sender, EventArgs e)
    {
        int value;
        if (placeVar2Box.Focused == true && int.TryParse(placeVar2Box.Text, out value))
        {
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].var2 = value;
        }
    }

    private void HandlePlacementVar3Changed(object sender, EventArgs e)
    {
        int value;
        if (placeVar3Box.Focused == true && int.TryParse(placeVar3Box.Text, out value))
        {
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].var3 = value;
        }
    }

    private void HandleIdleEvent6(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Switches to playback for the selected group. Enemies are cleared after StartPlayback and
    /// before SpawnFrom, so spawning from the selected group and placement is the last step.
    /// </summary>
    private void EnterPlaybackMode(object sender, EventArgs e)
    {
        MainGame2.CurrentEditMode = EditMode.Playback;
        MainGame2.CurrentPlaceGroup = selectedPlaceGroupIndex;
        MainGame2.StartPlayback();
        MainGame2.EnemyManager.ClearAll();
        MainGame2.EnemyManager.SpawnFrom(selectedPlaceGroupIndex, selectedPlaceIndex);
    }

    private void HandlePlacementKeepCameraAngleChanged(object sender, EventArgs e)
    {
        if (keepCameraAngleCheckBox.Focused == true)
        {
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].keepCameraAngle = keepCameraAngleCheckBox.Checked;
        }
    }

    private void ZoomCameraToValue(object sender, EventArgs e)
    {
        // The zoom box must hold a number, because float.Parse throws otherwise. The parsed value
        // is passed to StartLerp.
        MainGame2.Camera.Perspective.StartLerp(float.Parse(zoomBox.Text), 120, true);
    }

    /// <summary>
    /// Adds the delta to param[0] of every move command from the start index to the end index, both
    /// included. For example, 0 to 2 with delta 5 adds 5 to commands 0, 1 and 2. The move is then
    /// selected again so the form shows the new values.
    /// </summary>
    private void AddToCommandParamRange(object sender, EventArgs e)
    {
        for (int i = int.Parse(commandRangeStartBox.Text); i <= int.Parse(commandRangeEndBox.Text); i++)
        {
            MainGame2.MoveDataList[selectedIndex].command[i].param[0] += int.Parse(commandDeltaBox.Text);
        }
        SelectMove();
    }

    /// <summary>
    /// Same inclusive range addition for attack commands in the sequence at otherSequenceIndex,
    /// followed by reloading the attack.
    /// </summary>
    private void AddToShotParamRange(object sender, EventArgs e)
    {
        for (int i = int.Parse(shotRangeStartBox.Text); i <= int.Parse(shotRangeEndBox.Text); i++)
        {
            MainGame2.AttackDataList[otherSequenceIndex].cmd[i].param[0] += int.Parse(shotDeltaBox.Text);
        }
        LoadAttack();
    }

    /// <summary>
    /// Accepts exactly six values separated by single spaces: position X Y Z, then rotation X Y Z.
    /// Split keeps empty entries, so "1  2 3 4 5 6" with a double space gives seven pieces and is
    /// ignored. The pieces go into the boxes before parsing, so a piece that is not a number throws
    /// after the boxes have changed and leaves the input text in place.
    /// </summary>
    private void ParsePlacementPosRot(object sender, EventArgs e)
    {
        string inputText = placePosRotTextBox.Text;

        string[] each;
        each = inputText.Split(new char[] { ' ' });
        if (each.Length == 6)
        {
            placePosXBox.Text = each[0];
            placePosYBox.Text = each[1];
            placePosZBox.Text = each[2];
            placeRotXBox.Text = each[3];
            placeRotYBox.Text = each[4];
            placeRotZBox.Text = each[5];

            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos.X = float.Parse(each[0]);
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos.Y = float.Parse(each[1]);
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].pos.Z = float.Parse(each[2]);
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot.X = float.Parse(each[3]);
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot.Y = float.Parse(each[4]);
            MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].rot.Z = float.Parse(each[5]);

            placePosRotTextBox.Clear();
        }

    }

    private void HandleIdleEvent7(object sender, EventArgs e)
    {

    }

    private void RefreshTransRotPanel(object sender, EventArgs e)
    {
        PopulateBoneLists();
    }

    /// <summary>
    /// Same six-value format, applied to the selected transform of the selected move command.
    /// </summary>
    private void ParseTransRotText(object sender, EventArgs e)
    {
        string inputText = transRotTextBox.Text;

        string[] each;
        each = inputText.Split(new char[] { ' ' });
        if (each.Length == 6)
        {
            posXBox.Text = each[0];
            posYBox.Text = each[1];
            posZBox.Text = each[2];
            rotXBox.Text = each[3];
            rotYBox.Text = each[4];
            rotZBox.Text = each[5];

            Pipeline.TransRot transRot = new Pipeline.TransRot();
            transRot = MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex];
            transRot.pos.X = float.Parse(each[0]);
            transRot.pos.Y = float.Parse(each[1]);
            transRot.pos.Z = float.Parse(each[2]);
            transRot.rot.X = float.Parse(each[3]);
            transRot.rot.Y = float.Parse(each[4]);
            transRot.rot.Z = float.Parse(each[5]);
            // Writing the local back stores the edit whether TransRot is a value type, where the
            // local is a copy, or a reference type.
            MainGame2.MoveDataList[selectedIndex].command[selectedCommandIndex].transrot[selectedTransRotIndex] = transRot;

            transRotTextBox.Clear();
        }
    }

    /// <summary>
    /// Makes the chosen stage the current placement group in both the form and the game, then
    /// rebuilds the placement list. In challenge mode it also shows the stage's ten challenge
    /// values, and value 3 is used as the item index of levelIndexList.
    /// </summary>
    private void HandleStageSelected(object sender, EventArgs e)
    {
        selectedPlaceGroupIndex = itemIndexListB.SelectedIndex;
        MainGame2.CurrentPlaceGroup = selectedPlaceGroupIndex;
        RefreshPlaceList();

        if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
        {
            challengeValue0Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][0].ToString();
            challengeValue1Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][1].ToString();
            challengeValue2Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][2].ToString();
            challengeValue3Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][3].ToString();
            challengeValue4Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][4].ToString();
            challengeValue5Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][5].ToString();
            challengeValue6Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][6].ToString();
            challengeValue7Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][7].ToString();
            challengeValue8Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][8].ToString();
            challengeValue9Box.Text = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][9].ToString();
            levelIndexList.SelectedIndex = MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][3];
        }
    }

    private void RebuildLevelData(object sender, EventArgs e)
    {
        MainGame2.RebuildLevelData();
    }

    private void HandlePlacementVar2ComboChanged(object sender, EventArgs e)
    {
        // The combo index goes through the text box, and the box's text is parsed back as var2.
        // The two therefore hold the same number.
        placeVar2Box.Text = subtypeIndexList.SelectedIndex.ToString();
        MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].var2 = int.Parse(placeVar2Box.Text);
    }

    /// <summary>
    /// M41, M42 and M43 are the translation row of an XNA Matrix, so these three handlers move the
    /// camera without changing its rotation. There is no focus check, so text set by code is
    /// applied too.
    /// </summary>
    private void SetCameraPositionX(object sender, EventArgs e)
    {
        float value;
        if (float.TryParse(cameraPosXBox.Text, out value))
        {
            MainGame2.Camera.World.M41 = value;
        }
    }

    private void SetCameraPositionY(object sender, EventArgs e)
    {
        float value;
        if (float.TryParse(cameraPosYBox.Text, out value))
        {
            MainGame2.Camera.World.M42 = value;
        }
    }

    private void SetCameraPositionZ(object sender, EventArgs e)
    {
        float value;
        if (float.TryParse(cameraPosZBox.Text, out value))
        {
            MainGame2.Camera.World.M43 = value;
        }
    }

    private void ToggleDisplayFlag(object sender, EventArgs e)
    {
        MainGame2.ShowDebugInfo = !MainGame2.ShowDebugInfo;
    }

    /// <summary>
    /// Items 0 to 3 load REACTOR, SECTOR1, CHALLENGE and ENDLESS in turn. Any other index loads
    /// nothing, but the name lists below are still refilled.
    /// </summary>
    private void HandleGameModeChanged(object sender, EventArgs e)
    {
        if (gameModeList.SelectedIndex == 0)
        {
            MainGame2.LoadStageGroup(StageGroup.REACTOR);
            MainGame2.ArenaSelection = StageGroup.REACTOR;
        }
        if (gameModeList.SelectedIndex == 1)
        {
            MainGame2.LoadStageGroup(StageGroup.SECTOR1);
            MainGame2.ArenaSelection = StageGroup.SECTOR1;
        }
        if (gameModeList.SelectedIndex == 2)
        {
            MainGame2.LoadStageGroup(StageGroup.CHALLENGE);
            MainGame2.ArenaSelection = StageGroup.CHALLENGE;
        }
        if (gameModeList.SelectedIndex == 3)
        {
            MainGame2.LoadStageGroup(StageGroup.ENDLESS);
            MainGame2.ArenaSelection = StageGroup.ENDLESS;
        }
        LoadMoveLabels();
        FillMoveNames();
        FillAttackLabels();
        FillAttackNames();
        FillAttackNameListB();

        // The slot is reset to the game's default before the move list is rebuilt, and
        // selectedIndex is then taken from whatever moveListBox selects after the rebuild.
        moveIndexList.SelectedIndex = MainGame2.DefaultSlot;
        RefreshMoveList();
        selectedIndex = moveListBox.SelectedIndex;

        RefreshAttackList();

        // Challenge mode lists the stages as the numbers 1 to 54. The other modes list LevelId
        // values 0 to 53, shown by name where the enum defines one. Either way item k stands for
        // list index k.
        if (gameModeList.SelectedIndex == 2)
        {
            itemIndexList.Items.Clear();
            for (int i = 1; i <= 54; i++)
            {
                itemIndexList.Items.Add(i);
            }

            itemIndexListB.Items.Clear();
            for (int i = 1; i <= 54; i++)
            {
                itemIndexListB.Items.Add(i);
            }
        }
        else
        {
            itemIndexList.Items.Clear();
            for (int i = 0; i < 54; i++)
            {
                itemIndexList.Items.Add((LevelId)i);
            }

            itemIndexListB.Items.Clear();
            for (int i = 0; i < 54; i++)
            {
                itemIndexListB.Items.Add((LevelId)i);
            }
        }
    }

    private void SetAboFromCheckbox(object sender, EventArgs e)
    {
        MainGame2.OptionEnabled = optionCheckBox.Checked;
    }

    private void HandleChallengeVar3ComboChanged(object sender, EventArgs e)
    {
        // The level combo's index is written into challenge value 3 through its text box, in the
        // same way as the placement var combos.
        challengeValue3Box.Text = levelIndexList.SelectedIndex.ToString();
        MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][3] = int.Parse(challengeValue3Box.Text);
    }

    /// <summary>
    /// Unlike the path and muzzle handlers there is no Focused check, so any change to the box text
    /// is written to the challenge entry chosen by itemIndexListB, including text set by
    /// HandleStageSelected.
    /// </summary>
    private void SetChallengeValue0(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue0Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][0] = value;
        }
    }

    private void SetChallengeValue1(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue1Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][1] = value;
        }
    }

    private void SetChallengeValue2(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue2Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][2] = value;
        }
    }

    private void SetChallengeValue3(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue3Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][3] = value;
        }
    }

    private void SetChallengeValue4(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue4Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][4] = value;
        }
    }

    private void SetChallengeValue5(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue5Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][5] = value;
        }
    }

    private void SetChallengeValue6(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue6Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][6] = value;
        }
    }

    private void SetChallengeValue9(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue9Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][9] = value;
        }
    }

    private void SetChallengeValue8(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue8Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][8] = value;
        }
    }

    /// <summary>
    /// All four radio handlers call the same method, which reads the state of every radio button
    /// instead of the sender.
    /// </summary>
    private void HandleModeChanged1(object sender, EventArgs e)
    {
        ApplyModeSelection();
    }

    private void HandleModeChanged2(object sender, EventArgs e)
    {
        ApplyModeSelection();
    }

    private void HandleModeChanged3(object sender, EventArgs e)
    {
        ApplyModeSelection();
    }

    private void HandleModeChanged4(object sender, EventArgs e)
    {
        ApplyModeSelection();
    }

    /// <summary>
    /// Radio-button version of the game mode switch. The refill steps are in the same order as in
    /// HandleGameModeChanged.
    /// </summary>
    private void ApplyModeSelection()
    {
        if (reactorRadio.Checked)
        {
            MainGame2.LoadStageGroup(StageGroup.REACTOR);
            MainGame2.ArenaSelection = StageGroup.REACTOR;
        }
        if (sector1Radio.Checked)
        {
            MainGame2.LoadStageGroup(StageGroup.SECTOR1);
            MainGame2.ArenaSelection = StageGroup.SECTOR1;
        }
        if (challengeRadio.Checked)
        {
            MainGame2.LoadStageGroup(StageGroup.CHALLENGE);
            MainGame2.ArenaSelection = StageGroup.CHALLENGE;
        }
        if (endlessRadio.Checked)
        {
            MainGame2.LoadStageGroup(StageGroup.ENDLESS);
            MainGame2.ArenaSelection = StageGroup.ENDLESS;
        }
        LoadMoveLabels();
        FillMoveNames();
        FillAttackLabels();
        FillAttackNames();
        FillAttackNameListB();

        moveIndexList.SelectedIndex = MainGame2.DefaultSlot;
        RefreshMoveList();
        selectedIndex = moveListBox.SelectedIndex;

        RefreshAttackList();

        if (challengeRadio.Checked)
        {
            itemIndexList.Items.Clear();
            for (int i = 1; i <= 54; i++)
            {
                itemIndexList.Items.Add(i);
            }

            itemIndexListB.Items.Clear();
            for (int i = 1; i <= 54; i++)
            {
                itemIndexListB.Items.Add(i.ToString() + StringResolver.DecodeString(1182625020) + (ClearCondition)MainGame2.ChallengeDataList[i - 1][3]);
            }
        }
        else
        {
            itemIndexList.Items.Clear();
            for (int i = 0; i < 54; i++)
            {
                itemIndexList.Items.Add((LevelId)i);
            }

            itemIndexListB.Items.Clear();
            for (int i = 0; i < 54; i++)
            {
                itemIndexListB.Items.Add((LevelId)i);
            }
        }
    }

    private void SetChallengeValue7(object sender, EventArgs e)
    {
        int value;
        if (int.TryParse(challengeValue7Box.Text, out value))
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][7] = value;
        }
    }

    private void CopyPlacementData(object sender, EventArgs e)
    {
        // Copies the selected placement into placeDataB for a later paste.
        placeDataB = new Pipeline.Placedata(MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex]);
    }

    /// <summary>
    /// Overwrites the selected placement with a new copy of placeDataB, but keeps the target's own
    /// birthcnt. For example, pasting a record with birthcnt 120 onto one with 300 leaves 300. The
    /// index is saved before the refresh and selected again afterward.
    /// </summary>
    private void PastePlacementData(object sender, EventArgs e)
    {
        int i = placeListBox.SelectedIndex;
        int birthcnt = MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].birthcnt;
        MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex] = new Pipeline.Placedata(placeDataB);
        MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].birthcnt = birthcnt;

        RefreshPlaceList();

        placeListBox.SelectedIndex = i;
        LoadSelectedPlacement();
    }

    private void HandlePlacementVar1ComboChanged(object sender, EventArgs e)
    {
        // Same combo-to-text-to-field path as var2, here for var1.
        placeVar1Box.Text = slotTypeIndexList.SelectedIndex.ToString();
        MainGame2.PlaceDataList[selectedPlaceGroupIndex].placedata[placeListBox.SelectedIndex].var1 = int.Parse(placeVar1Box.Text);
    }

    /// <summary>
    /// Takes a snapshot of the stage chosen by itemIndexListB. The int array is cloned, and each
    /// placement is copied into a new Placelist, so later edits to the stage do not reach the
    /// snapshot.
    /// </summary>
    private void CaptureStageSnapshot(object sender, EventArgs e)
    {
        slotIndices = (int[])MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex].Clone();
        placeList = new Pipeline.Placelist();
        foreach (Pipeline.Placedata placedata in MainGame2.PlaceDataList[itemIndexListB.SelectedIndex].placedata)
        {
            placeList.placedata.Add(new Pipeline.Placedata(placedata));
        }
    }

    /// <summary>
    /// Needs a prior CaptureStageSnapshot. It writes back the first ten challenge values and
    /// refills the placement list with fresh copies, so the same snapshot can be restored more than
    /// once.
    /// </summary>
    private void RestoreStageSnapshot(object sender, EventArgs e)
    {
        for (int i = 0; i < 10; i++)
        {
            MainGame2.ChallengeDataList[itemIndexListB.SelectedIndex][i] = slotIndices[i];
        }
        MainGame2.PlaceDataList[itemIndexListB.SelectedIndex].placedata.Clear();
        for (int i = 0; i < placeList.placedata.Count; i++)
        {
            MainGame2.PlaceDataList[itemIndexListB.SelectedIndex].placedata.Add(new Pipeline.Placedata(placeList.placedata[i]));
        }
    }

    /// <summary>
    /// Standard form disposal: the components container is disposed only when disposing is true,
    /// then the base Form releases its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing == true && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
