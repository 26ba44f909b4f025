namespace IxreTix.Core.Store
{
    using IxreTix.Core.Store;
    using IxreTix.Core.Store.Scanners;
    using IxreTix.Base;
    using IxreTix.Utils;

    /// <summary>
    /// Store whose items are supplied by StartMenuScanner.
    /// </summary>
    public class StartMenuStore : QNStore
    {
        public StartMenuStore() : base("System", "Start Menu", true, new StartMenuScanner())
        {
        }
    }
}
