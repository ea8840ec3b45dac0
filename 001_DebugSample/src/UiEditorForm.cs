/*
 * Windows Forms editor for the menu layout held in MainGame2.ScreenComponent.MainMenu. The
 * constructor first creates the designer controls. It then refills the menu, option-type, screen,
 * label-name, option-label and parent-menu lists from live game data, and copies vertical spacing,
 * perspective and font colour into the numeric fields. Finally it calls UpdateDisplay. Dispose
 * releases the designer's component container along with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pipeline;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.Audio;

    public sealed partial class UiEditorForm : Form
    {
        /// <summary>
        /// Designer container for non-control components; Dispose frees it.
        /// </summary>
        private IContainer components;
        private ListBox menuListBox;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private ListBox listBox2;
        private TextBox textBox1;
        private CheckBox checkBox1;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private Label label2;
        private GroupBox groupBox1;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button12;
        private ListBox listBox3;
        private Button button13;
        private Button button14;
        private Button button15;
        private Button button16;
        private Button button17;
        private ListBox listBox4;
        private Label label3;
        private NumericUpDown numericUpDown2;
        private Label label4;
        private NumericUpDown numericUpDown3;

        private CheckBox checkBox2;
        private ListBox listBox5;
        private TextBox textBox2;
        private Button button18;
        private Button button19;
        private Button button20;
        private Button button21;
        private CheckBox checkBox3;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox9;
        private TextBox textBox10;
        private TextBox textBox11;
        private CheckBox checkBox4;
        private Label label5;
        private NumericUpDown numericUpDown4;
        private CheckBox checkBox5;
        private TrackBar trackBar1;
        private NumericUpDown perspectiveUpDown; 
        private Label label6;
        private NumericUpDown verticalSpaceUpDown;
        private Label label7;
        private TrackBar trackBar2;
        private GroupBox groupBox2;
        private TrackBar trackBar3;
        private TrackBar trackBar4;
        private TrackBar trackBar5;
        private TrackBar trackBar6;
        private TrackBar trackBar7;
        private TrackBar trackBar8;
        private TrackBar trackBar9;
        private TrackBar trackBar10;
        private TrackBar trackBar11;
        private ComboBox comboBox1;
        private Label label8;
        private TrackBar trackBar12;
        private TextBox textBox12;
        private Button button22;

        private Button button23;
        private Button button24;
        private Label label9;
        private Label label10;

        private Label label11;
        private Button button25;
        private Button button26;
        private Button button27;
        private Button button28;
        private ListBox listBox6;
        private Label label12;
        private TextBox textBox13;
        private Label label13;
        private ComboBox parentMenuComboBox;
        private Button button29;
        private Button button30;
        private ComboBox optionTypeComboBox;
        private ComboBox screenComboBox;
        private NumericUpDown fontAlphaUpDown;
        private NumericUpDown fontBlueUpDown;
        private NumericUpDown fontGreenUpDown;
        private NumericUpDown fontRedUpDown;
        private Label label14;
        private Label label15;
        private Label label16;
        private ComboBox optionLabelComboBox;
        private ComboBox labelNameComboBox;

        private TextBox textBox14;
        private TextBox textBox15;
        private TextBox textBox16;
        private TextBox textBox17;
        private TextBox textBox18;
        private Label label17;
        private Label label18;
        private Label label19;
        private CheckBox checkBox6;
        private CheckBox checkBox7;


        private int selectedMenu = 0;
        private int selectedItem = 0;

        private Vector3 workVector1 = Vector3.Zero;
        private Vector3 workVector2 = Vector3.Zero;
        private Vector3 workVector3 = Vector3.Zero;
        
        private int workIndex;

        private float workValue;

        private float workScale1 = 1.0f;
        private float workScale2 = 1.0f;

        /// <summary>
        /// Every list is rebuilt from MainGame2.ScreenComponent when the form opens, so it shows the current
        /// layout, not designer items.
        /// </summary>
        public UiEditorForm()
        {

            // Must come first, because every control field is null until InitializeComponent
            // creates it.
            InitializeComponent();

            // Clearing drops any items the designer added, so list index i matches UImenu[i] once
            // the loop below has run.
            menuListBox.Items.Clear();

            for (int i = 0; i < MainGame2.ScreenComponent.MainMenu.UImenu.Length; i++)
            {
                menuListBox.Items.Add(MainGame2.ScreenComponent.MainMenu.UImenu[i].nodeName);
            }

            optionTypeComboBox.Items.Clear();

            // Adds the OptionItem values 0 to 3 in order, so combo index i holds value i. An
            // undefined value would display as its number.
            for (int i = 0; i < 4; i++)
            {
                optionTypeComboBox.Items.Add((OptionItem)i);
            }

            screenComboBox.Items.Clear();

            // Same pattern for the first 18 ScreenId values: combo index equals the numeric value.
            for (int i = 0; i < 18; i++)
            {
                screenComboBox.Items.Add((ScreenId)i);
            }

            labelNameComboBox.Items.Clear();

            // Names are added in table order, so combo index i is LabelNames[i].
            for (int i = 0; i < StringTables.LabelNames.Length; i++)
            {
                labelNameComboBox.Items.Add(StringTables.LabelNames[i]);
            }

            optionLabelComboBox.Items.Clear();
            
            for (int i = 0; i < StringTables.OptionLabels.Length; i++)
            {
                optionLabelComboBox.Items.Add(StringTables.OptionLabels[i]);
            }

            parentMenuComboBox.Items.Clear();

            // Parent entries appear by nodeName in the collection's enumeration order.
            foreach (MenuNode n in MainGame2.ScreenComponent.MainMenu.UImenuparent)
            {
                parentMenuComboBox.Items.Add(n.nodeName);
            }

            //スライダーデフォルト設定
            verticalSpaceUpDown.Value = MainGame2.ScreenComponent.MainMenu.vspace;

            // The int cast truncates toward zero, so 2.7 shows as 2. Setting Value outside the
            // control's Minimum..Maximum throws ArgumentOutOfRangeException.
            perspectiveUpDown.Value = (int)MainGame2.ScreenComponent.MainMenu.perspectiveratio;

            //フォント
            fontRedUpDown.Value = MainGame2.ScreenComponent.MainMenu.fontcolor.R;
            // Each colour channel is a byte from 0 to 255, so the controls' ranges must cover that
            // or setting Value throws.
            fontGreenUpDown.Value = MainGame2.ScreenComponent.MainMenu.fontcolor.G;
            fontBlueUpDown.Value = MainGame2.ScreenComponent.MainMenu.fontcolor.B;
            fontAlphaUpDown.Value = MainGame2.ScreenComponent.MainMenu.fontcolor.A;

            //表示更新
            UpdateDisplay();
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose, not from a finalizer; the base Form
        /// then disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
