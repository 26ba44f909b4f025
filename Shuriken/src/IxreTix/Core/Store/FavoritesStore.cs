/*
 * Store in category "System" named "Favorites", enabled from the start and filled by a
 * FavoritesScanner.
 */
using Shuriken.Core.Store.Scanners;

namespace Shuriken.Core.Store
{
    public class FavoritesStore : QNStore
    {

        public FavoritesStore()
            : base("System", "Favorites", true, new FavoritesScanner())
        {
            
        }
    }
}
