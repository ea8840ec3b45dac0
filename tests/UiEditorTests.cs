/*
 * Builds a root menu node with one child on a fresh GameScreenComponent, opens UiEditorForm on it,
 * and selects the child in listBox2. Get then reads the form's private controls by field name.
 * Tests set control values, or click the set button, and check the resulting node and menu. xUnit
 * makes a new instance for each test, so each test gets its own node and form.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Pipeline;
using Xunit;

namespace Tests
{
    // The editor works on MainGame2.ScreenComponent.MainMenu; its controls and handlers are private, so they are reached by name.
    public class UiEditorTests : IDisposable
    {
        /// <summary>
        /// A new node per test instance. Edits in one test do not reach another.
        /// </summary>
        private readonly MenuNode item = new MenuNode("ITEM", true);
        private readonly UiEditorForm form;

        public UiEditorTests()
        {
            MenuNode root = new MenuNode("ROOT", false);
            root.menunode.Add(item);
            item.maxvalue = 10;
            item.launchtype = 6;
            item.pos[0] = new Vector3(150f, 280f, 0f);
            MainGame2.ScreenComponent = new GameScreenComponent(new Game());
            // UImenuparent lists root, then item. The parent combo box's index 1 is set into
            // item.parent.
            MainGame2.ScreenComponent.MainMenu = new Pipeline.Menu { vspace = 40, perspectiveratio = 1f, fontcolor = Color.White, UImenu = new[] { root }, UImenuparent = new List<MenuNode> { root, item } };
            form = new UiEditorForm();
            // Index 1 selects item, which loads its values into the form's controls, as the first
            // test checks.
            Get<ListBox>("listBox2").SelectedIndex = 1;
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void SelectingANodeShowsItsValues()
        {
            Assert.Equal("ITEM", Get<TextBox>("textBox1").Text);
            Assert.True(Get<CheckBox>("checkBox1").Checked);
            Assert.Equal(10m, Get<NumericUpDown>("numericUpDown3").Value);
            Assert.Equal((ScreenId)6, Get<ComboBox>("screenComboBox").SelectedItem);
            // Only the X of pos[0] shows in textBox3, as "150".
            Assert.Equal("150", Get<TextBox>("textBox3").Text);
        }

        [Fact]
        public void EditsChangeTheTitleMenu()
        {
            Get<NumericUpDown>("numericUpDown3").Value = 20;
            Get<TextBox>("textBox3").Text = "12";
            // The form is not shown here. Button.PerformClick only raises Click on a control that
            // can be selected, so the handler is invoked through reflection with a null sender.
            typeof(UiEditorForm).GetMethod("button22_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            // The green channel is applied without clicking set, which turns White into (255, 0,
            // 255, 255).
            Get<NumericUpDown>("fontGreenUpDown").Value = 0;

            Assert.Equal(20, item.maxvalue);
            Assert.Equal(new Vector3(12f, 280f, 0f), item.pos[0]);
            Assert.Equal(new Color(255, 0, 255, 255), MainGame2.ScreenComponent.MainMenu.fontcolor);
        }

        [Fact]
        public void ParentAndLabelNamePicksReachTheNode()
        {
            form.Show();
            Get<ComboBox>("parentMenuComboBox").SelectedIndex = 1;
            Get<ComboBox>("labelNameComboBox").SelectedIndex = 3;
            Get<Button>("button22").PerformClick();
            // Selecting away and back reloads the controls from the node. That shows the parent
            // pick was stored.
            Get<ListBox>("listBox2").SelectedIndex = 0;
            Get<ListBox>("listBox2").SelectedIndex = 1;

            Assert.Equal(1, item.parent);
            Assert.Equal(StringTables.LabelNames[3], item.nodeName);
            Assert.Equal(1, Get<ComboBox>("parentMenuComboBox").SelectedIndex);
        }

        [Fact]
        public void SetWithABadFieldChangesNothing()
        {
            form.Show();
            Get<TextBox>("textBox1").Text = "RENAMED";
            Get<TextBox>("textBox3").Text = "12";
            // The unparsable field makes the click throw FormatException. The name and position
            // are left unchanged.
            Get<TextBox>("textBox13").Text = "x";

            Assert.Throws<FormatException>(() => Get<Button>("button22").PerformClick());
            Assert.Equal("ITEM", item.nodeName);
            Assert.Equal(new Vector3(150f, 280f, 0f), item.pos[0]);
        }

        private T Get<T>(string name)
        {
            // Looks up a private instance field of the form by exact name. A wrong name makes
            // GetField return null and the call fail.
            return (T)typeof(UiEditorForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
