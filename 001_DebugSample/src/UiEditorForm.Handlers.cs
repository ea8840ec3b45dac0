/*
 * Edits the main menu's node tree in place. The fields selectedMenu, selectedItem and workIndex
 * pick a menu, a node of that menu's flattened tree and a state. UpdateDisplay copies that node
 * into the controls, and each control's handler writes its value straight back to
 * MainGame2.ScreenComponent.MainMenu. The three selection handlers set an index and redraw, while
 * the updating flag keeps the refills of the lists and combo box from feeding back into them. The
 * name, the per-state vectors, alpha and the three number boxes reach the node only through
 * button22; checkboxes, spin boxes and combo boxes take effect at once.
 */
using System;
using System.Collections.Generic;
using Pipeline;
using Microsoft.Xna.Framework;

    public sealed partial class UiEditorForm
    {
        // Set while UpdateDisplay refills the lists, so their selection events are ignored.
        private bool updating;

        // The selected menu node, then its children depth first; selectedItem indexes this list.
        private List<MenuNode> Nodes()
        {
            // The list is rebuilt on every call, so an index taken from it always matches the
            // tree's current shape.
            List<MenuNode> nodes = new List<MenuNode>();
            AddNodes(MainGame2.ScreenComponent.MainMenu.UImenu[selectedMenu], nodes);
            return nodes;
        }

        private static void AddNodes(MenuNode node, List<MenuNode> nodes)
        {
            // The parent goes in before its children (pre-order). A root A with children B
            // (holding C) and D gives A, B, C, D, so selectedItem 2 is C.
            nodes.Add(node);
            foreach (MenuNode n in node.menunode)
            {
                AddNodes(n, nodes);
            }
        }

        private MenuNode Node()
        {
            // Throws ArgumentOutOfRangeException when selectedItem is past the end of the current
            // menu's node list.
            return Nodes()[selectedItem];
        }

        // Position, rotation, scale and alpha are shown for state workIndex.
        private void UpdateDisplay()
        {
            List<MenuNode> nodes = Nodes();
            // The node is taken before the lists are refilled, while selectedItem is still the
            // value the caller set.
            MenuNode node = nodes[selectedItem];
            updating = true;
            menuListBox.SelectedIndex = selectedMenu;
            // Clearing the items drops the list's selection and raises SelectedIndexChanged; with
            // updating set, that handler leaves selectedItem alone instead of taking -1 from it.
            listBox2.Items.Clear();
            foreach (MenuNode n in nodes)
            {
                listBox2.Items.Add(n.nodeName);
            }
            listBox2.SelectedIndex = selectedItem;
            comboBox1.SelectedIndex = workIndex;
            updating = false;

            // These controls are set after updating is cleared. Their handlers do not check the
            // flag, so any that fire write the value just read back into the same node, leaving it
            // unchanged.
            textBox1.Text = node.nodeName;
            checkBox1.Checked = node.isValue;
            checkBox2.Checked = node.launch;
            checkBox3.Checked = node.selection;
            checkBox4.Checked = node.relative;
            numericUpDown2.Value = node.minvalue;
            numericUpDown3.Value = node.maxvalue;
            optionTypeComboBox.SelectedIndex = node.optiontype;
            screenComboBox.SelectedIndex = node.launchtype;
            parentMenuComboBox.SelectedIndex = node.parent;
            // workIndex picks one entry of each per-state array (pos, rot, scale, alpha), so
            // switching comboBox1 shows another state of the same node.
            textBox3.Text = node.pos[workIndex].X.ToString();
            textBox4.Text = node.pos[workIndex].Y.ToString();
            textBox5.Text = node.pos[workIndex].Z.ToString();
            textBox6.Text = node.rot[workIndex].X.ToString();
            textBox7.Text = node.rot[workIndex].Y.ToString();
            textBox8.Text = node.rot[workIndex].Z.ToString();
            textBox9.Text = node.scale[workIndex].X.ToString();
            textBox10.Text = node.scale[workIndex].Y.ToString();
            textBox11.Text = node.scale[workIndex].Z.ToString();
            textBox12.Text = node.alpha[workIndex].ToString();
            textBox13.Text = node.pic.ToString();
            textBox14.Text = node.description.ToString();
            textBox15.Text = node.buttondescription.ToString();
        }

        private void menuListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                selectedMenu = menuListBox.SelectedIndex;
                // Every menu has at least its root node at index 0, while the old item index may
                // be past the end of the new menu's shorter list.
                selectedItem = 0;
                UpdateDisplay();
            }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                // listBox2 is filled from Nodes() in the same order, so its index maps directly
                // onto that list.
                selectedItem = listBox2.SelectedIndex;
                UpdateDisplay();
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                workIndex = comboBox1.SelectedIndex;
                UpdateDisplay();
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Node().isValue = checkBox1.Checked;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            Node().launch = checkBox2.Checked;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            Node().selection = checkBox3.Checked;
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            Node().relative = checkBox4.Checked;
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            Node().minvalue = (int)numericUpDown2.Value;
        }

        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            Node().maxvalue = (int)numericUpDown3.Value;
        }

        private void optionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Node().optiontype = optionTypeComboBox.SelectedIndex;
        }

        private void screenComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Node().launchtype = screenComboBox.SelectedIndex;
        }

        // UImenuparent index of the selected node's parent.
        private void parentMenuComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Node().parent = parentMenuComboBox.SelectedIndex;
        }

        // The picked label goes into the name box; Set stores it.
        private void labelNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBox1.Text = (string)labelNameComboBox.SelectedItem;
        }

        // Stores what the text boxes hold.
        private void button22_Click(object sender, EventArgs e)
        {
            MenuNode node = Node();
            // Every box is parsed before any node field is written. A box that does not parse (say
            // "abc" in textBox12) throws here or below, leaving the node as it was, though
            // workVector1 to workVector3 may already hold new values.
            workVector1 = new Vector3(float.Parse(textBox3.Text), float.Parse(textBox4.Text), float.Parse(textBox5.Text));
            workVector2 = new Vector3(float.Parse(textBox6.Text), float.Parse(textBox7.Text), float.Parse(textBox8.Text));
            workVector3 = new Vector3(float.Parse(textBox9.Text), float.Parse(textBox10.Text), float.Parse(textBox11.Text));
            workValue = float.Parse(textBox12.Text);
            int pic = int.Parse(textBox13.Text);
            int description = int.Parse(textBox14.Text);
            int buttondescription = int.Parse(textBox15.Text);
            node.nodeName = textBox1.Text;
            node.pos[workIndex] = workVector1;
            node.rot[workIndex] = workVector2;
            node.scale[workIndex] = workVector3;
            node.alpha[workIndex] = workValue;
            node.pic = pic;
            node.description = description;
            node.buttondescription = buttondescription;
            // Redrawing puts a changed name into listBox2 and shows the stored numbers in their
            // ToString form.
            UpdateDisplay();
        }

        private void verticalSpaceUpDown_ValueChanged(object sender, EventArgs e)
        {
            MainGame2.ScreenComponent.MainMenu.vspace = (int)verticalSpaceUpDown.Value;
        }

        private void perspectiveUpDown_ValueChanged(object sender, EventArgs e)
        {
            MainGame2.ScreenComponent.MainMenu.perspectiveratio = (float)perspectiveUpDown.Value;
        }

        // One channel each, so the constructor's channel-by-channel fill keeps the others.
        private void fontRedUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Casting a decimal outside 0 to 255 to byte throws OverflowException, so these spin
            // boxes must keep to a byte's range.
            MainGame2.ScreenComponent.MainMenu.fontcolor.R = (byte)fontRedUpDown.Value;
        }

        private void fontGreenUpDown_ValueChanged(object sender, EventArgs e)
        {
            MainGame2.ScreenComponent.MainMenu.fontcolor.G = (byte)fontGreenUpDown.Value;
        }

        private void fontBlueUpDown_ValueChanged(object sender, EventArgs e)
        {
            MainGame2.ScreenComponent.MainMenu.fontcolor.B = (byte)fontBlueUpDown.Value;
        }

        private void fontAlphaUpDown_ValueChanged(object sender, EventArgs e)
        {
            MainGame2.ScreenComponent.MainMenu.fontcolor.A = (byte)fontAlphaUpDown.Value;
        }
    }
