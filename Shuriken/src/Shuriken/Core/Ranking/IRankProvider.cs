/*
 * Scores candidate text against a search expression using a hit mask.
 */
using Shuriken.Core.Store;

namespace Shuriken.Core.Ranking
{
    public interface IRankProvider
    {
        double CalculateRank(string candidate, string expression, MutableIndexSet hitMask);
    }
}
