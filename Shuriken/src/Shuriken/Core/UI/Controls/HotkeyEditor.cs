/*
 * Turns a text box into a shortcut recorder. Each key press replaces the text with a dash-joined
 * name of the keys held, and the full key data is stored as Shortcut once it includes a key that
 * is not a modifier, Windows or Apps key. Typing never edits the text, and the background switches
 * to SelectionColor while the box has focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Shuriken.Core.UI.Controls
{
    public class HotkeyEditor : TextBox
    {
        private Color m_SelectionColor;
        private Color m_UnselectedColor;
        Keys m_Shortcut;

        public HotkeyEditor()
            : base()
        {

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Pressing only Control shows "Control" but keeps the previous Shortcut. Base
            // OnKeyDown is not called, so this control's KeyDown event is not raised.
            this.Text = KeyEventArgsToString(e);
            if (IsShortCut(e))
            {
                this.m_Shortcut = e.KeyData;
            }
            e.Handled = true;
        }

        private bool IsShortCut(KeyEventArgs key)
        {
            if (key.KeyCode != Keys.Menu
                && key.KeyCode != Keys.LWin
                && key.KeyCode != Keys.RWin
                && key.KeyCode != Keys.ControlKey
                && key.KeyCode != Keys.Alt
                && key.KeyCode != Keys.ShiftKey
                && key.KeyCode != Keys.Apps
                )
            {
                return true;
            }
            return false;
        }

        private string KeyEventArgsToString(KeyEventArgs e)
        {
            string[] values;
            if (IsShortCut(e))
            {
                // Keys names its flags lowest value first, so Ctrl+Shift+A gives "A, Shift,
                // Control", which the reversed loop joins as "Control-Shift-A".
                values = e.KeyData.ToString().Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                values = e.Modifiers.ToString().Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
            string text = string.Empty;
            for (int i = values.Length; i > 0; i--)
            {
                text += values[i - 1];
                if (i > 1)
                    text += "-";
            }
            return text;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // The current back color is saved so that losing focus can restore it.
            this.m_UnselectedColor = this.BackColor;
            this.BackColor = SelectionColor;
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            this.BackColor = m_UnselectedColor;
            base.OnLostFocus(e);
        }

        public Color SelectionColor
        {
            get { return m_SelectionColor; }
            set { m_SelectionColor = value; }
        }

        public Keys Shortcut
        {
            get
            {
                return this.m_Shortcut;
            }
            set
            {
                this.m_Shortcut = value;
                // The text is rebuilt from the stored keys so the box shows the assigned shortcut.
                KeyEventArgs ke = new KeyEventArgs(value);
                this.Text = KeyEventArgsToString(ke);
            }
        }
    }
}
