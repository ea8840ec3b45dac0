/*
 * Runs each editor job the way a user would, then reads the result back from MainGame2's lists.
 * Before each test, the lists are rebuilt: moves "a" (commands at 100 and 300) and "b" (200),
 * attack "fan" (50 and 10), and empty place, path and muzzle slots, with placements p0 at 100 and
 * p1 at 200 in place slot 1. The user-style helpers below all pass through Focus, which brings up
 * the control's tab and focuses it. That way the handlers a user triggers by focusing or changing
 * tabs run before the value changes. Tests that need a running stage or the model viewer wrap
 * their work in PlayTests or ModelViewerTests and rely on their Dispose to restore the statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

namespace Tests
{
    // Each job is done as a user does it: the form is shown (WinForms needs DISPLAY), its buttons
    // are clicked and its fields typed into, and the game's lists are checked.
    public class EditorTests : IDisposable
    {
        private readonly EditorForm form;

        public EditorTests()
        {
            // A screen component is installed before the form is built.
            MainGame2.ScreenComponent = new GameScreenComponent(new Game());
            MainGame2.MoveDataList = new List<Movedata> { Move("a", 100, 300), Move("b", 200) };
            MainGame2.AttackDataList = new List<Attackdata> { Attack("fan", 50, 10) };
            MainGame2.PlaceDataList = new List<Placelist>();
            MainGame2.PathDataList = new List<PathList>();
            // Every slot gets its own empty list so tests can index slots such as 1, 2, 3 or
            // SECTOR2_1 without null entries.
            for (int i = 0; i < 54; i++)
            {
                MainGame2.PlaceDataList.Add(new Placelist());
                MainGame2.PathDataList.Add(new PathList());
            }
            MainGame2.PlaceDataList[1].placedata.Add(Place("p0", 100));
            MainGame2.PlaceDataList[1].placedata.Add(Place("p1", 200));
            MainGame2.MuzzleDataList = new List<Muzzledata>();
            for (int i = 0; i < 37; i++)
            {
                MainGame2.MuzzleDataList.Add(new Muzzledata());
            }
            form = new EditorForm();
            form.Show();
            // Processes the messages that showing the form queues up, so the form is laid out
            // before the first helper runs.
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void AddedMoveGoesAfterTheSelectedOneWithOneCommandAtFiveHundred()
        {
            // With "a" selected, the new move is inserted at index 1, gets one command whose time
            // param[0] is 500, and becomes the selection.
            Pick("moveListBox", 0);
            Click("AddMove");

            Assert.Equal(new[] { "a", "あたらしい移動", "b" }, MainGame2.MoveDataList.Select(m => m.name));
            Assert.Equal(500, MainGame2.MoveDataList[1].command.Single().param[0]);
            Assert.Equal(1, Get<ListBox>("moveListBox").SelectedIndex);
        }

        [Fact]
        public void AddAfterDeletingTheLastMoveStillAdds()
        {
            // Deleting "b", the last move, leaves no selection; the expected order shows that Add
            // then inserts at the front.
            Pick("moveListBox", 1);
            Click("DeleteMove");
            Click("AddMove");

            Assert.Equal(new[] { "あたらしい移動", "a" }, MainGame2.MoveDataList.Select(m => m.name));
        }

        [Fact]
        public void MovedDownMoveStaysSelected()
        {
            Pick("moveListBox", 0);
            Click("MoveMoveDown");

            Assert.Equal(new[] { "b", "a" }, MainGame2.MoveDataList.Select(m => m.name));
            Assert.Equal(1, Get<ListBox>("moveListBox").SelectedIndex);
        }

        [Fact]
        public void PastedMoveIsACopyOfTheCopiedOne()
        {
            // After "a" is pasted over "b", changing a command on the original must not reach the
            // pasted move, so the paste has to copy the commands too.
            Pick("moveListBox", 0);
            Click("CopyMove");
            Pick("moveListBox", 1);
            Click("PasteMove");
            MainGame2.MoveDataList[0].command[0].param[0] = 7;

            Assert.Equal("a", MainGame2.MoveDataList[1].name);
            Assert.Equal(100, MainGame2.MoveDataList[1].command[0].param[0]);
        }

        [Fact]
        public void CommandTimeEditedInItsSpinnerIsSortedByTime()
        {
            // Command 0 moves from time 100 to 400; sorting then puts 300 first.
            Pick("moveListBox", 0);
            Pick("commandListBox", 0);
            Spin("param0Spin", 400);
            Click("SortCommands");

            Assert.Equal(new[] { 300, 400 }, MainGame2.MoveDataList[0].command.Select(c => c.param[0]));
        }

        [Fact]
        public void AddedCommandTakesTheSelectedTimeAndPasteKeepsTheSlotTime()
        {
            Pick("moveListBox", 0);
            Pick("commandListBox", 0);
            // Add inserts a type-3 command at the selected time, 100, after the selected one,
            // giving 100, 100, 300. The last command is then set to type 5, copied, and pasted
            // onto the first. The first takes type 5 but keeps its own time, 100.
            Click("AddCommand");
            MainGame2.MoveDataList[0].command[2].type = 5;
            Pick("commandListBox", 2);
            Click("CopyCommand");
            Pick("commandListBox", 0);
            Click("PasteCommand");

            Assert.Equal(new[] { 100, 100, 300 }, MainGame2.MoveDataList[0].command.Select(c => c.param[0]));
            Assert.Equal(new[] { 5, 3, 5 }, MainGame2.MoveDataList[0].command.Select(c => c.type));
        }

        [Fact]
        public void KeyPastedAsSixValuesIsStoredOnTheSelectedKey()
        {
            Pick("moveListBox", 0);
            Click("AddTransRot");
            // The six numbers are read as position X, Y, Z followed by rotation X, Y, Z.
            Type("transRotTextBox", "1 2 3 4 5 6");
            Click("ParseTransRotText");

            TransRot key = MainGame2.MoveDataList[0].command[0].transrot.Single();
            Assert.Equal(new Vector3(1, 2, 3), key.pos);
            Assert.Equal(new Vector3(4, 5, 6), key.rot);
        }

        [Fact]
        public void MovedUpKeyStaysSelectedAndTakesTheNextEdit()
        {
            Pick("moveListBox", 0);
            Click("AddTransRot");
            Click("AddTransRot");
            // The posX edit lands on the key that ends up at index 1. The key moved up is now at
            // index 0, is still selected, and receives posY 7.
            Type("posXBox", "5");
            Pick("transRotListBox", 1);
            Click("MoveTransRotUp");
            Type("posYBox", "7");

            List<TransRot> keys = MainGame2.MoveDataList[0].command[0].transrot;
            Assert.Equal(new[] { new Vector3(0, 7, 0), new Vector3(5, 0, 0) }, keys.Select(k => k.pos));
            Assert.Equal(0, Get<ListBox>("transRotListBox").SelectedIndex);
        }

        [Fact]
        public void PlayFromAFrameStartsTheStageThere()
        {
            using (new PlayTests())
            {
                // A debug menu with loaded data is installed before Play is clicked.
                MainGame2.DebugMenu = new DebugMenuComponent(new Game());
                MainGame2.DebugMenu.menuData = MainGame2.ContentManager.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
                Type("startFrameBox", "120");
                Click("OnPlayClicked");
                // One UpdatePlay after starting at frame 120 advances both counters to 121.
                MainGame2.UpdatePlay();

                Assert.Equal(121, MainGame2.StageTicks);
                Assert.Equal(121, MainGame2.StageFrames);
            }
        }

        // Back on the title after a run, the path picked in the list and Run play that path from its
        // start, on the stage from its start, not on what the run left.
        [Fact]
        public void RunAfterARunPlaysThePickedPathFromTheStageStart()
        {
            using (new PlayTests())
            {
                PlayTests.Start(StageGroup.REACTOR, LevelId.SECTOR2_2, null);
                // The run lasts 3000 frames before returning to the title, so stale stage state
                // would show up as tick counts far above 10.
                PlayTests.Frames(3000);
                MainGame2.CurrentStage = LevelId.TITLE;
                MainGame2.ChangePhase(GameScene.TITLE);
                PathList path = new PathList();
                path.pathkey.AddRange(new[] { CameraPathTests.Key(0f, 0f, 0f), CameraPathTests.Key(0f, 0f, -100f) });
                path.camcmd.Add(CameraPathTests.Speed(0, 2f));
                // The path is replaced in a copy of the list, so the list object used by the
                // earlier run is left unchanged.
                MainGame2.PathDataList = new List<PathList>(MainGame2.PathDataList);
                MainGame2.PathDataList[(int)LevelId.SECTOR2_1] = path;
                Pick("groupIndexList", (int)LevelId.SECTOR2_1);
                Click("HandleRunClick");
                for (int i = 0; i < 10; i++)
                {
                    MainGame2.UpdatePlay();
                }

                // The speed command gives 2 units per frame from frame 0, so ten updates cover 20
                // units along the straight path toward −100 on Z, which puts the camera at Z −20.
                Assert.Equal(20f, MainGame2.Camera.Progress, 3);
                Assert.Equal(new Vector3(0f, 0f, -20f), MainGame2.Camera.World.Translation);
                Assert.Equal(10, MainGame2.StageTicks);
            }
        }

        [Fact]
        public void SelectingASphereLeavesItsValues()
        {
            using (new ModelViewerTests())
            {
                Pick("cameraIndexList", (int)ObjectKind.ZAK2);
                // Setting SelectedIndex does not raise SelectionChangeCommitted, so Commit raises
                // it the way a user's pick would.
                Commit("cameraIndexList");
                Pick("modelBoneList", 0);
                Click("OnAddBoneClicked");
                SkinnedModel.SkinnedSphere[] spheres = MainGame2.SphereSets[(int)ObjectKind.ZAK2];
                spheres[0].Radius = 2.5f;
                spheres[0].CapsuleTargetPos = new Vector3(2.5f, 0f, 0f);
                // Selecting the sphere must not overwrite the radius and capsule target that were
                // set directly with the values from the form's fields.
                Pick("sphereList", 0);

                Assert.Equal(2.5f, spheres[0].Radius);
                Assert.Equal(new Vector3(2.5f, 0f, 0f), spheres[0].CapsuleTargetPos);
            }
        }

        [Fact]
        public void AddedPlacementTakesTheSelectedBirthCountAndItsFieldsAreEdited()
        {
            Pick("itemIndexList", 1);
            Pick("placeListBox", 1);
            // The new placement is appended at index 2 and copies the selected birth count, 200;
            // the life and position typed next go to it because it is now selected.
            Click("AddPlace");
            Type("lifeBox", "25");
            Type("placePosXBox", "1.5");

            Placedata added = MainGame2.PlaceDataList[1].placedata[2];
            Assert.Equal(200, added.birthcnt);
            Assert.Equal(1, added.enemytype);
            Assert.Equal(25, added.life);
            Assert.Equal(1.5f, added.pos.X);
        }

        [Fact]
        public void PlacementCameraPlaneIsItsOwnCheckBox()
        {
            Pick("moveListBox", 0);
            Pick("itemIndexList", 1);
            Pick("placeListBox", 0);
            // Clearing the placement's check box must leave the move command's cameraplane flag,
            // which is true by default, unchanged.
            Check("placeCameraPlaneCheck", false);

            Assert.False(MainGame2.PlaceDataList[1].placedata[0].cameraplane);
            Assert.True(MainGame2.MoveDataList[0].command[0].cameraplane);
        }

        [Fact]
        public void PlacementTypedBirthCountReordersAndSortFollowsIt()
        {
            Pick("itemIndexList", 1);
            Pick("placeListBox", 0);
            // With p0 moved to 300 and p1 still at 200, sorting puts p1 first.
            Type("birthCountBox", "300");
            Click("SortPlacements");

            Assert.Equal(new[] { "p1", "p0" }, MainGame2.PlaceDataList[1].placedata.Select(p => p.name));
        }

        [Fact]
        public void PlacementMovedUpAndPastedKeepsItsBirthCount()
        {
            Pick("itemIndexList", 1);
            Pick("placeListBox", 1);
            // Moving p1 up gives p1 (200), p0 (100). Copying p1 and pasting it onto slot 1 copies
            // the name but keeps that slot's birth count, 100.
            Click("MovePlaceUp");
            Click("CopyPlacementData");
            Pick("placeListBox", 1);
            Click("PastePlacementData");

            Assert.Equal(new[] { "p1", "p1" }, MainGame2.PlaceDataList[1].placedata.Select(p => p.name));
            Assert.Equal(new[] { 200, 100 }, MainGame2.PlaceDataList[1].placedata.Select(p => p.birthcnt));
        }

        [Fact]
        public void BirthCountsInARangeShift()
        {
            Pick("itemIndexList", 1);
            // The range is inclusive at both ends, so both placements shift by −50: 100 becomes 50
            // and 200 becomes 150.
            Type("birthRangeStartBox", "0");
            Type("birthRangeEndBox", "1");
            Type("birthCountDeltaBox", "-50");
            Click("ApplyBirthCountRange");

            Assert.Equal(new[] { 50, 150 }, MainGame2.PlaceDataList[1].placedata.Select(p => p.birthcnt));
        }

        [Fact]
        public void StageSnapshotRestoresOntoTheSameStage()
        {
            Pick("itemIndexListB", 1);
            Click("CaptureStageSnapshot");
            // Both placement data and the challenge value are edited after the capture; the
            // restore must return both.
            int threshold = MainGame2.ChallengeDataList[1][4];
            MainGame2.PlaceDataList[1].placedata[0].birthcnt = 999;
            MainGame2.PlaceDataList[1].placedata.RemoveAt(1);
            MainGame2.ChallengeDataList[1][4] = threshold + 3;
            Click("RestoreStageSnapshot");

            Assert.Equal(new[] { 100, 200 }, MainGame2.PlaceDataList[1].placedata.Select(p => p.birthcnt));
            Assert.Equal(threshold, MainGame2.ChallengeDataList[1][4]);
        }

        [Fact]
        public void ShotLaserFlagAndSortOfAttackCommands()
        {
            Pick("shotSequenceListBox", 0);
            Pick("shotCommandListBox", 1);
            // The laser flag is set on the command at time 10. After sorting moves that command
            // first, the flag is still on it.
            Pick("shotListBox", 0);
            Check("laserCheckBox", true);
            Click("SortShotCommands");

            Assert.Equal(new[] { 10, 50 }, MainGame2.AttackDataList[0].cmd.Select(c => c.param[0]));
            Assert.True(MainGame2.AttackDataList[0].cmd[0].shotcmd[0].isLaser);
            Assert.False(MainGame2.AttackDataList[0].cmd[1].shotcmd[0].isLaser);
        }

        [Fact]
        public void AttackCommandTimesInARangeShift()
        {
            Pick("shotSequenceListBox", 0);
            // Only command 0 is in the range 0 to 0, so 50 becomes 55 and 10 stays; the list keeps
            // two entries and is not re-sorted.
            Type("shotRangeStartBox", "0");
            Type("shotRangeEndBox", "0");
            Type("shotDeltaBox", "5");
            Click("AddToShotParamRange");

            Assert.Equal(new[] { 55, 10 }, MainGame2.AttackDataList[0].cmd.Select(c => c.param[0]));
            Assert.Equal(2, Get<ListBox>("shotCommandListBox").Items.Count);
        }

        [Fact]
        public void CameraCommandsAreInsertedEditedMovedAndPasted()
        {
            Pick("groupIndexList", 2);
            // Two commands are inserted and one is set to frame 30; after the move down, copy and
            // paste, both read 30. NotSame shows that the paste made a new object.
            Click("InsertCameraCommand");
            Pick("cameraCommandListBox", 0);
            Type("cameraFrameBox", "30");
            Click("InsertCameraCommand");
            Pick("cameraCommandListBox", 0);
            Click("MoveCameraCommandDown");
            Click("CopyCameraCommand");
            Pick("cameraCommandListBox", 0);
            Click("PasteCameraCommand");

            Assert.Equal(new[] { 30, 30 }, MainGame2.PathDataList[2].camcmd.Select(c => c.frame));
            Assert.NotSame(MainGame2.PathDataList[2].camcmd[0], MainGame2.PathDataList[2].camcmd[1]);
        }

        [Fact]
        public void PathKeyPointIsTypedAndBecomesItsHandle()
        {
            MainGame2.PathDataList[3].pathkey.Add(new Pathkey());
            Pick("groupIndexList", 3);
            Pick("pathkeyListBox", 0);
            Type("pathPointYBox", "4");
            // Applying copies the typed point into the handle and refreshes the handle boxes with
            // it.
            Click("ApplyPathHandleFromFields");

            Assert.Equal(new Vector3(0, 4, 0), MainGame2.PathDataList[3].pathkey[0].point);
            Assert.Equal(new Vector3(0, 4, 0), MainGame2.PathDataList[3].pathkey[0].handle);
            Assert.Equal("4", Get<TextBox>("pathHandleYBox").Text);
        }

        [Fact]
        public void MuzzlesAreInsertedEditedAndMovedWithTheSelection()
        {
            // The index is set directly, without Focus, so the muzzle buttons act on kind 5.
            Get<ComboBox>("cameraIndexList").SelectedIndex = 5;
            Click("InsertMuzzle");
            Click("InsertMuzzle");
            Pick("muzzleListBox", 0);
            Type("muzzleOffsetXBox", "2");
            // The edited muzzle moves to index 1, the selection follows it, and its field still
            // shows the moved muzzle's value.
            Click("MoveMuzzleDown");

            List<Muzzle> muzzles = MainGame2.MuzzleDataList[5].muzzle;
            Assert.Equal(new[] { 0f, 2f }, muzzles.Select(m => m.offset.X));
            Assert.Equal(1, Get<ListBox>("muzzleListBox").SelectedIndex);
            Assert.Equal("2", Get<TextBox>("muzzleOffsetXBox").Text);
        }

        // After the group is changed the move list has no selection, so a new move goes to the front.
        [Fact]
        public void MoveDeletedOrAddedAfterAGroupChangeTakesNoUnseenSelection()
        {
            using (new PlayTests())
            {
                Pick("moveListBox", 1);
                // Changing the mode list is the group change that clears the move selection.
                Pick("gameModeList", 0);
                MainGame2.MoveDataList = new List<Movedata>(MainGame2.MoveDataList);
                int count = MainGame2.MoveDataList.Count;
                // With nothing selected, Delete must leave the count unchanged, and Add puts the
                // new move at the front and selects it.
                Click("DeleteMove");
                Assert.Equal(count, MainGame2.MoveDataList.Count);
                Click("AddMove");

                Assert.Equal("あたらしい移動", MainGame2.MoveDataList[0].name);
                Assert.Equal(0, Get<ListBox>("moveListBox").SelectedIndex);
            }
        }

        [Fact]
        public void PlacementAddedOrDeletedWithNoneSelected()
        {
            Pick("itemIndexList", 1);
            // With no placement selected, Delete removes nothing and Add inserts at the front with
            // birth count 0.
            Click("DeletePlace");
            Click("AddPlace");

            Assert.Equal(new[] { "新規ポップ", "p0", "p1" }, MainGame2.PlaceDataList[1].placedata.Select(p => p.name));
            Assert.Equal(new[] { 0, 100, 200 }, MainGame2.PlaceDataList[1].placedata.Select(p => p.birthcnt));
        }

        [Fact]
        public void EnterOnAnEmptyKeyBoxKeepsTheValue()
        {
            Pick("moveListBox", 0);
            Click("AddTransRot");
            Type("posXBox", "5");
            Type("posXBox", "");
            // Enter on an empty box must not store anything, so the earlier 5 stays.
            Press("posXBox", '\r');

            Assert.Equal(5f, MainGame2.MoveDataList[0].command[0].transrot.Single().pos.X);
        }

        [Fact]
        public void DebugModeShowsTheEditorBesideTheGameAndClosingItIsNoted()
        {
            // DebugMode is saved and restored in finally so a failed assert cannot leave it set
            // for later tests.
            bool debugMode = MainGame2.DebugMode;
            MainGame2.DebugMode = true;
            try
            {
                MainGame2.UpdateEditor(new Game().Window);
                // UpdateEditor opens a second EditorForm, which is told apart from this test's
                // form by reference.
                EditorForm editor = Application.OpenForms.OfType<EditorForm>().First(f => f != form);

                Assert.True(MainGame2.IsEditorOpen);
                editor.Close();
                Assert.False(MainGame2.IsEditorOpen);
            }
            finally
            {
                MainGame2.DebugMode = debugMode;
            }
        }

        /// <summary>
        /// Each given time becomes a type-3 command with that time in param[0], in the order given.
        /// </summary>
        private static Movedata Move(string name, params int[] times)
        {
            Movedata move = new Movedata();
            move.name = name;
            foreach (int time in times)
            {
                Commandmove command = new Commandmove();
                command.type = 3;
                command.param[0] = time;
                move.command.Add(command);
            }
            return move;
        }

        /// <summary>
        /// Each attack command also gets one shot command, so shot 0 can be picked on any command.
        /// </summary>
        private static Attackdata Attack(string name, params int[] times)
        {
            Attackdata attack = new Attackdata();
            attack.name = name;
            foreach (int time in times)
            {
                CommandAttack command = new CommandAttack();
                command.type = 3;
                command.param[0] = time;
                command.shotcmd.Add(new ShotCommand());
                attack.cmd.Add(command);
            }
            return attack;
        }

        private static Placedata Place(string name, int birthcnt)
        {
            Placedata place = new Placedata();
            place.name = name;
            place.birthcnt = birthcnt;
            return place;
        }

        private T Get<T>(string name) where T : Control
        {
            // Searches all descendants by name; Single throws when no control, or more than one,
            // has that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        // The control's tab is brought up and the control focused, as a user's click does.
        private T Focus<T>(T control) where T : Control
        {
            // First throws if the control is not inside a TabPage, so every control reached
            // through Focus must sit on a tab.
            TabPage page = (TabPage)Ancestors(control).First(c => c is TabPage);
            ((TabControl)page.Parent).SelectedTab = page;
            Application.DoEvents();
            control.Focus();
            Application.DoEvents();
            return control;
        }

        private static IEnumerable<Control> Ancestors(Control control)
        {
            // Starts at the parent, so the control itself is never returned.
            for (Control c = control.Parent; c != null; c = c.Parent)
            {
                yield return c;
            }
        }

        private void Pick(string name, int index)
        {
            Control control = Focus(Get<Control>(name));
            // Any control that is not a ListBox is cast to ComboBox and throws
            // InvalidCastException if it is neither.
            if (control is ListBox)
            {
                ((ListBox)control).SelectedIndex = index;
            }
            else
            {
                ((ComboBox)control).SelectedIndex = index;
            }
        }

        // What a user's pick in a drop-down raises besides the index change.
        private void Commit(string name)
        {
            // OnSelectionChangeCommitted is protected, so it is called through reflection with
            // empty event arguments.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Get<ComboBox>(name), new object[] { EventArgs.Empty });
        }

        private void Type(string name, string text)
        {
            // Setting Text raises TextChanged, which the form's edit handlers act on.
            Focus(Get<TextBox>(name)).Text = text;
        }

        private void Press(string name, char key)
        {
            // OnKeyPress is protected, so it is called through reflection on the focused control.
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Focus(Get<Control>(name)), new object[] { new KeyPressEventArgs(key) });
        }

        private void Spin(string name, int value)
        {
            // NumericUpDown throws ArgumentOutOfRangeException when the value lies outside its
            // Minimum and Maximum.
            Focus(Get<NumericUpDown>(name)).Value = value;
        }

        private void Check(string name, bool value)
        {
            Focus(Get<CheckBox>(name)).Checked = value;
        }

        // Buttons are captioned with the handler they run.
        private void Click(string handler)
        {
            // First picks the earliest match in depth-first order. Focus first brings the button's
            // tab up, because PerformClick does nothing for a button that cannot be selected, and
            // a button on a hidden tab cannot be.
            Focus(AllControls(form).OfType<Button>().First(b => b.Text == handler)).PerformClick();
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first: each control is returned before its own children.
                yield return child;
                foreach (Control descendant in AllControls(child))
                {
                    yield return descendant;
                }
            }
        }

        [Fact]
        public void PartlyTypedNumbersLeaveThePlacementAndTheStartFrame()
        {
            Pick("itemIndexList", 1);
            Pick("placeListBox", 0);
            // A lone sign or an empty box is not a number, so birth count 100, var1 0 and position
            // X 0 must all stay as they were.
            Type("birthCountBox", "-");
            Type("placePosXBox", "");
            Type("placeVar1Box", "+");
            Placedata place = MainGame2.PlaceDataList[1].placedata[0];
            Assert.Equal(new[] { 100, 0 }, new[] { place.birthcnt, place.var1 });
            Assert.Equal(0f, place.pos.X);
            using (new PlayTests())
            {
                MainGame2.DebugMenu = new DebugMenuComponent(new Game());
                MainGame2.DebugMenu.menuData = MainGame2.ContentManager.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
                Type("startFrameBox", "120");
                // Clearing the start frame box keeps the last number typed, 120, as the play
                // start.
                Type("startFrameBox", "");
                Click("OnPlayClicked");

                Assert.Equal(120, MainGame2.PlayStartFrame);
            }
        }

        [Fact]
        public void PastedPlacementHasTheValuesItWasCopiedWith()
        {
            Pick("itemIndexList", 1);
            Pick("placeListBox", 0);
            Click("CopyPlacementData");
            // Both copy buttons are clicked before life is set to 25, so each paste must bring
            // back the life held at copy time, 0, not the later edit.
            Click("OnCopyPlacementClicked");
            Type("lifeBox", "25");
            Pick("placeListBox", 1);
            Click("PastePlacementData");
            Assert.Equal(0, MainGame2.PlaceDataList[1].placedata[1].life);
            MainGame2.PlaceDataList[1].placedata[1].life = 7;
            // The life set to 7 directly is overwritten by the second paste, which gives 0.
            Click("OnPastePlacementClicked");

            Assert.Equal(new[] { 25, 0 }, MainGame2.PlaceDataList[1].placedata.Select(p => p.life));
        }

        [Fact]
        public void FirstSphereUpAndLastSphereDownStayWhereTheyAre()
        {
            using (new ModelViewerTests())
            {
                Pick("cameraIndexList", (int)ObjectKind.ZAK2);
                Commit("cameraIndexList");
                Pick("modelBoneList", 0);
                Click("OnAddBoneClicked");
                Click("OnAddBoneClicked");
                SkinnedModel.SkinnedSphere[] spheres = MainGame2.SphereSets[(int)ObjectKind.ZAK2];
                spheres[0].Radius = 1f;
                spheres[1].Radius = 2f;
                Pick("sphereList", 0);
                // Moving the first sphere up and the last sphere down must both leave the order
                // unchanged and keep index 1 selected.
                Click("OnMoveBoneUpClicked");
                Pick("sphereList", 1);
                Click("OnMoveBoneDownClicked");

                Assert.Equal(new[] { 1f, 2f }, MainGame2.SphereSets[(int)ObjectKind.ZAK2].Select(s => s.Radius));
                Assert.Equal(1, Get<ListBox>("sphereList").SelectedIndex);
            }
        }
    }
}
