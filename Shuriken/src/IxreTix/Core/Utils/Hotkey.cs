namespace Shuriken.Core.Utils
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    using Shuriken.Utils;

    /// <summary>
    /// Registers the application's single global hotkey, with id 1, on the hidden form's window.
    /// </summary>
    public class Hotkey
    {
        #region DllImports

        #region Shortcut Edit Constants
        private const Byte VK_SHIFT = 0x10;  //SHIFT key
        private const Byte VK_CONTROL = 0x11;  //CTRL key
        private const Byte VK_MENU = 0x12;  //ALT key
        private const Byte VK_SPACE = 0x20;  //SPACE key
        private const Byte VK_C = 0x43;  //C key
        private const Byte VK_F1 = 0x70;  //F1 key
        private const Byte VK_F2 = 0x71;  //F2 key
        private const Byte VK_F3 = 0x72;  //F3 key
        private const Byte VK_F4 = 0x73;  //F4 key
        private const Byte VK_F5 = 0x74;  //F5 key
        private const Byte VK_F6 = 0x75;  //F6 key
        private const Byte VK_F7 = 0x76;  //F7 key
        private const Byte VK_F8 = 0x77;  //F8 key
        private const Byte VK_F9 = 0x78;  //F9 key
        private const Byte VK_F10 = 0x79;  //F10 key
        private const Byte VK_F11 = 0x7A;  //F11 key
        private const Byte VK_F12 = 0x7B;  //F12 key
        #endregion

        #region Native imports
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, UInt32 dwFlags, UIntPtr dwExtraInfo);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool RegisterHotKey(IntPtr hWnd, int id, UInt32 fsModifiers, UInt32 vk);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        // The MapVirtualKey function translates a virtual-key code into a 
        // scan code or character value or translates a scan code into a 
        // virtual-key code.
        [DllImport("user32")]
        static extern UInt32 MapVirtualKey(UInt32 uCode, UInt32 uMapType);

        #region Clipboard Faking API Imports
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SetClipboardViewer(
            IntPtr hWndNewViewer);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool ChangeClipboardChain(
            IntPtr hWndRemove,  // handle to window to remove
            IntPtr hWndNewNext  // handle to next window
            );
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(
            IntPtr hWnd,      // handle to destination window 
            int Msg,          // message 
            IntPtr wParam,    // first message parameter 
            IntPtr lParam     // second message parameter 
            );

        #endregion

        #endregion

        #region Win32 Constants
        private const UInt32 KEYEVENTF_KEYDOWN = 0x0000;
        private const UInt32 KEYEVENTF_EXTENDEDKEY = 0x0001;
        private const UInt32 KEYEVENTF_KEYUP = 0x0002;
        private const UInt32 KEYEVENTF_UNICODE = 0x0004;
        private const UInt32 KEYEVENTF_SCANCODE = 0x0008;

        // The modifiers (ALT, CTRL, SHIFT) that can be fsModifiers parameter
        public const uint MOD_ALT = 0x0001;
        /// <summary>
        /// MOD_WIN is never set below, because a Keys value has no Windows-key modifier flag.
        /// </summary>
        public const uint MOD_CONTROL = 0x0002;
        public const uint MOD_SHIFT = 0x0004;
        public const uint MOD_WIN = 0x0008;

        private const int WM_HOTKEY = 0x0312;
        private const int WM_DRAWCLIPBOARD = 0x0308;
        private const int WM_CHANGECBCHAIN = 0x030D;

        #endregion

        #endregion

        public static Boolean UnregisterFormHotkey()
        {
            // Returns false when nothing is registered under id 1. Calling this after the hidden
            // form has closed creates a new form.
            return UnregisterHotKey(frmHidden.GetInstance().Handle, 1);
        }

        public static Boolean RegisterFormHotkey(Keys hotKey)
        {
            UInt32 modifier = 0;
            UInt32 vk = 0;
            Boolean result;
            // KeyEventArgs splits a combined Keys value into modifier flags and a key code.
            // Keys.Control | Keys.Space gives MOD_CONTROL (0x0002) and virtual key 0x20.
            KeyEventArgs arg = new KeyEventArgs(hotKey);

            // Modifiers
            if (arg.Shift == true) modifier |= MOD_SHIFT;
            if (arg.Alt == true) modifier |= MOD_ALT;
            if (arg.Control == true) modifier |= MOD_CONTROL;

            // First unregister the previous hotkyes
            Hotkey.UnregisterFormHotkey();

            // Actual key
            vk = (UInt32)arg.KeyCode;
            // Register the hotkey
            result = RegisterHotKey(frmHidden.GetInstance().Handle, 1, modifier, vk);
            // Check result
            if (result == false)
            {
                // Read right after the call, which is possible because the import sets
                // SetLastError.
                int errCode = Marshal.GetLastWin32Error();
                // The caller receives the key and the Win32 error code in the message.
                throw new Exception("Failed to register hotkey " + hotKey.ToString() + " with error: " + errCode + "!");
            }

            return result;
        }

        #region UI Interface

        /// <summary>
        /// Registers HotKey at the start
        /// </summary>
        public static void RegisterHotkeyAtStartup()
        {
            try
            {
                // The key combination comes from the user preferences.
                Keys hotkey = Shuriken.Core.ApplicationEnvironment.Preferences.HotKey;
                Hotkey.RegisterFormHotkey(hotkey);
            }
            catch (Exception ex) // Error registering Hotkey
            {
                // Display message
                MessageBox.Show(ex.Message, "Failed to set hotkey");
            }
        }

        /// <summary>
        /// Releases the application hotkey so that the other applications
        /// could use them for a while. In fact it is used when user is changing
        /// hotkeys at runtime.
        /// </summary>
        /// <returns>The result of releasing Hotkey</returns>
        public static Boolean ReleaseHotkeyTemporarily()
        {
            // Release the hotkey and return immediately!
            return Hotkey.UnregisterFormHotkey();
        }

        /// <summary>
        /// Acquires the Hotkey since it is currently disabled in user
        /// preferences and apply the current settings.
        /// </summary>
        /// <returns>The result of acquiring Hotkey.</returns>
        public static Boolean AcquireHotkeyAgain()
        {
            // Register the hotkey for as the final step
            try
            {
                // Apply our hotkey to the application
                Hotkey.RegisterFormHotkey(Shuriken.Core.ApplicationEnvironment.Preferences.HotKey);

                // All seems fine now ... if something happened, an except has been raised

            }
            catch (Exception ex)
            {
                // The earlier hotkey was already released inside RegisterFormHotkey, so no hotkey
                // is active after this failure.
                MessageBox.Show("There were problems registering the changes you made. " + ex.Message + "!");
                return false;
            }

            return true;
        }
        
        #endregion
    }
}
