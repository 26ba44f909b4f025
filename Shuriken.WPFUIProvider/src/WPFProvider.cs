/*
 * Wraps one NotificationWindow, created in the constructor and reused for every message, so each
 * Show replaces the previous text.
 */
namespace Shuriken.WPFUIProvider
{
    public class WPFProvider
    {
        #region Fields
        private NotificationWindow win; 
        #endregion 

        #region Constructors
        public WPFProvider()
        {
            this.win = new NotificationWindow(); 
        }
        #endregion 

        #region Methods
        public void Show(string message)
        {
            this.win.NotificationText = message; 
            // Modal: blocks the caller until a key press, deactivation or Hide hides the window.
            this.win.ShowDialog(); 
        }

        public void Hide()
        {
            if (this.win != null)
            {
                this.win.Hide(); 
            }
        }
        #endregion
    }
}
