using IxreTix.Core.Store.Scanners;

namespace IxreTix.Core.Store
{
    public class ControlPanelStore : QNStore
    {
        /// <summary>
        /// Its items come from ControlPanelScanner.
        /// </summary>
        public ControlPanelStore()
            : base("System", "Control Panel", true, new ControlPanelScanner())
        {
        }
    }
}
