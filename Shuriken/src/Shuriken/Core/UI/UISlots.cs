namespace Shuriken.Core.UI
{
    /// <summary>
    /// Indexes of the display slots of the search window.
    /// </summary>
    internal class UISlots
    {
        /// <summary>
        /// The subject slot, the one the window opens on.
        /// </summary>
        public const int MainUISlot = 0;
    }
}
