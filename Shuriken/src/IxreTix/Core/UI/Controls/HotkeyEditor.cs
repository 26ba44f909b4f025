using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using Shuriken.Core.Utils;

namespace Shuriken.Core.UI.Controls
{
    /// <summary>
    /// This class will display a shortcut key and change when it is pressed. 
    /// Pressing backspace or delete will clear the shortcut and set it to none.
    /// </summary>
    public class HotkeyEditor : TextBox
    {
        #region Members

        /// <summary>
        /// The color for the background when selected.
        /// </summary>
        private Color m_SelectionColor;
        /// <summary>
        /// The color for the background when not selected.
        /// </summary>
        private Color m_UnselectedColor;
        /// <summary>
        /// The value for the set shortcut.
        /// </summary>
        private Keys m_Shortcut;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public HotkeyEditor()
        {
            
        }
        #endregion

        #region ShortcutTextBox Overridden Methods overrides
        /// <summary>
        /// Processes the pressed keys.
        /// </summary>
        /// <param name="keyEvent">The key event arguments.</param>
        protected override void OnKeyDown(KeyEventArgs keyEvent)
        {
            Debug.Write("\n OnKeyDown [KeyCode: " + keyEvent.KeyCode.ToString() + ", KeyData: "
                + keyEvent.KeyData.ToString() +", Modifiers: "  
                + keyEvent.Modifiers.ToString() + ", KeyValue: " + keyEvent.KeyValue.ToString() + "].", "Hotkey Editor");
            
            // The text shows every key press, including bare modifiers such as "Control", while
            // the stored shortcut changes only on a full key.
            this.Text = KeyEventArgsToString(keyEvent);

            if (IsShortCut(keyEvent))
            {
                // KeyData includes the modifier flags. For example, Ctrl+Alt+Space is stored as
                // Space | Control | Alt.
                m_Shortcut = keyEvent.KeyData;
            }

            keyEvent.Handled = true;
        }

        private bool IsShortCut(KeyEventArgs key)
        {
            // When only a modifier key is pressed, the value is not kept, so the shortcut is never
            // a bare Ctrl, Alt, Shift or Win key.
            if (key.KeyCode != Keys.Menu && key.KeyCode != Keys.LWin && key.KeyCode != Keys.RWin &&
                key.KeyCode != Keys.ControlKey && key.KeyCode != Keys.Alt &&
                key.KeyCode != Keys.ShiftKey && key.KeyCode != Keys.Apps)
            {
                return true;
            }
            return false;
        }

        private string KeyEventArgsToString(KeyEventArgs e)
        {
            string[] keys;
            if (IsShortCut(e))
            {
                // Enum ToString lists the key first and the flags after it, for example "Space,
                // Control, Alt". Reading the parts backwards gives "Alt-Control-Space".
                keys = e.KeyData.ToString().Split(new [] { ", "  }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                keys = e.Modifiers.ToString().Split(new [] {  ", "  }, StringSplitOptions.RemoveEmptyEntries);
            }
            string result = string.Empty;

            for (int i = keys.Length; i > 0; i--)
            {
                result += keys[i - 1];
                if (i > 1)
                {
                    result += "-";
                }
            }
            return result;
        }

        /// <summary>
        /// Traces the released key and marks the event as handled.
        /// </summary>
        /// <param name="keyEvent">The event of type KeyEventArgs</param>
        protected override void OnKeyUp(KeyEventArgs keyEvent)
        {
            Tracer.WriteVerbose("\n OnKeyUp [KeyCode: " + keyEvent.KeyCode.ToString() + ", KeyData: "
                + keyEvent.KeyData.ToString() + ", KeyValue: " + keyEvent.KeyValue.ToString() + "].", "Hotkey Editor");
            
            keyEvent.Handled = true;
        }

        /// <summary>
        /// KeyPress override to avoid typing in the text box
        /// </summary>
        /// <param name="e">The event of type KeyPressEventArgs</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The main function to color when the control has focus.
        /// </summary>
        /// <param name="eventArgs">None</param>
        protected override void OnGotFocus(EventArgs eventArgs)
        {
            // The current color is saved on each focus gain, so changing BackColor while focused
            // is lost on blur.
            m_UnselectedColor = this.BackColor;
            this.BackColor = m_SelectionColor;
            base.OnGotFocus(eventArgs);
        }

        /// <summary>
        /// The main function to color when the control loses focus.
        /// </summary>
        /// <param name="eventArgs">None</param>
        protected override void OnLostFocus(EventArgs eventArgs)
        {
            this.BackColor = m_UnselectedColor;
            base.OnLostFocus(eventArgs);
        }
        #endregion

        /// <summary>
        ///  Gets or sets the selection color.
        /// </summary>
        public Color SelectionColor
        {
            get
            {
                return m_SelectionColor;
            }
            set
            {
                m_SelectionColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the keyboard shortcut.
        /// </summary>
        public Keys Shortcut
        {
            get
            {
                return m_Shortcut;
            }
            set
            {
                m_Shortcut = value;
                // The text is rebuilt through the same formatter as key presses. Keys.None gives
                // "None".
                KeyEventArgs e = new KeyEventArgs(value);
                this.Text = KeyEventArgsToString(e);                
            }
        }
    }
}
