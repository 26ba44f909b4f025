/*
 * Start Menu store: a QNStore named System and Start Menu, passing true and a StartMenuScanner.
 */
namespace Shuriken.Core.Store
{
    using Shuriken.Core.Store;
    using Shuriken.Core.Store.Scanners;
    using Shuriken.Base;
    using Shuriken.Utils;

    public class StartMenuStore : QNStore
    {
        public StartMenuStore() : base("System", "Start Menu", true, new StartMenuScanner())
        {
        }
    }
}
