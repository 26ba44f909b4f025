/*
 * Hands out one shared rank provider, creating a PopularityRankProvider on the first read of
 * DefaultInstance and returning that same object afterwards.
 */
using Shuriken.Base;
using Shuriken.Core.Ranking;
using Shuriken.Core.Persistence ;

namespace Shuriken.Core.Ranking
{
    public class RankingService
    {
        static IRankProvider _provider;

        public static IRankProvider DefaultInstance
        {
            get
            {
                if (_provider == null)
                {
                    _provider = new PopularityRankProvider();
                }

                return _provider;
            }
        }
    }
}
