using Shuriken.Core.Store;

namespace Shuriken.Core.Ranking
{
    /// <summary>
    /// Scores a candidate against the typed expression and records in hitMask which characters
    /// matched, for highlighting.
    /// </summary>
    public interface IRankProvider
    {
        double CalculateRank(ISearchable candidate, string expression, MutableIndexSet hitMask);

        /// <summary>
        /// Records that the candidate was chosen, so later rankings can account for it.
        /// </summary>
        void RegisterHit(ISearchable candidate);
    }
}
