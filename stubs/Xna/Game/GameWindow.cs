// Stand-in for XNA 4.0's Microsoft.Xna.Framework.GameWindow: a WinForms Form that feeds Keyboard and Mouse; see README.md.
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class GameWindow
    {
        private Form form;
        private string title = string.Empty;
        private int clientWidth = 800;
        private int clientHeight = 480;

        internal GameWindow()
        {
        }

        public IntPtr Handle
        {
            get { return Form.Handle; }
        }

        public Rectangle ClientBounds
        {
            get
            {
                System.Drawing.Rectangle client = Form.RectangleToScreen(Form.ClientRectangle);
                return new Rectangle(client.X, client.Y, client.Width, client.Height);
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value ?? string.Empty;
                if (form != null && !form.IsDisposed)
                {
                    form.Text = title;
                }
            }
        }

        internal Form Form
        {
            get
            {
                if (form == null || form.IsDisposed)
                {
                    CreateForm();
                }
                return form;
            }
        }

        internal bool IsClosed { get; private set; }

        internal void SetClientSize(int width, int height)
        {
            clientWidth = width;
            clientHeight = height;
            if (form != null && !form.IsDisposed)
            {
                form.ClientSize = new System.Drawing.Size(width, height);
            }
        }

        internal void Show()
        {
            IsClosed = false;
            Form.Show();
        }

        internal void Close()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }

        private void CreateForm()
        {
            form = new GameForm();
            IsClosed = false;
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.MaximizeBox = false;
            form.KeyPreview = true;
            form.ClientSize = new System.Drawing.Size(clientWidth, clientHeight);
            form.FormClosed += (sender, e) => IsClosed = true;
            form.KeyDown += (sender, e) => Keyboard.SetKey(ToXnaKey(e.KeyCode), true);
            form.KeyUp += (sender, e) => Keyboard.SetKey(ToXnaKey(e.KeyCode), false);
            form.Deactivate += (sender, e) => Keyboard.ReleaseAll();
            form.MouseMove += (sender, e) => Mouse.SetPosition(e.X, e.Y);
            form.MouseDown += (sender, e) => Mouse.SetButton(e.Button, true);
            form.MouseUp += (sender, e) => Mouse.SetButton(e.Button, false);
            form.MouseWheel += (sender, e) => Mouse.AddWheel(e.Delta);
        }

        // Tab, the arrows and the like are game keys here, not focus moves between controls.
        private sealed class GameForm : Form
        {
            protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
            {
                return true;
            }

            protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
            {
                return false;
            }
        }

        private static Input.Keys ToXnaKey(System.Windows.Forms.Keys keyCode)
        {
            switch (keyCode)
            {
                // The stub maps Shift, Control and Alt always to their left-hand keys. XNA's
                // Keyboard reports the left and right keys separately.
                case System.Windows.Forms.Keys.ShiftKey:
                    return Input.Keys.LeftShift;
                case System.Windows.Forms.Keys.ControlKey:
                    return Input.Keys.LeftControl;
                case System.Windows.Forms.Keys.Menu:
                    return Input.Keys.LeftAlt;
                default:
                    return (Input.Keys)(int)keyCode;
            }
        }
    }
}
