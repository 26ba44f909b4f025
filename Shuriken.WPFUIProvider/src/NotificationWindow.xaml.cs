/*
 * Shows notification text in a window that hides itself on any key press or when it loses
 * activation. The text arrives through a write-only property that writes straight into the
 * DisplayText element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace Shuriken.WPFUIProvider
{
    /// <summary>
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow : Window
    {
        public NotificationWindow()
        {
            InitializeComponent();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Hides rather than closes, so the same window instance can be shown again for the
            // next message.
            this.Hide();
        }

        #region Public Properties
        public string NotificationText
        {
            set
            {
                this.DisplayText.Text = value;
            }
        }
        #endregion

        #region Methods
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.Hide();
        }
        #endregion
    }
}
