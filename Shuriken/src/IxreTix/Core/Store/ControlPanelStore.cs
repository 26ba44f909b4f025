/*
 * Builds a QNStore from "System", "Control Panel", a true flag and a ControlPanelScanner.
 */
using Shuriken.Core.Store.Scanners;

namespace Shuriken.Core.Store
{
    public class ControlPanelStore : QNStore
    {
        public ControlPanelStore()
            : base("System", "Control Panel", true, new ControlPanelScanner())
        {
        }
    }
}
