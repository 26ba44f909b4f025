/*
 * A QNStore preset with fixed constructor arguments and a StartMenuScanner as its item source.
 */
using Shuriken.Core.Ranking;
using Shuriken.Core.Store.Scanners;

namespace Shuriken.Core.Store
{
    public class StartMenuStore : QNStore
    {
        public StartMenuStore():base ("System", "Start Menu", true, new StartMenuScanner())
        {
        }
    }
}
