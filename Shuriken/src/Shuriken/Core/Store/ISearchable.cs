using Shuriken.Base;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// <para>Implementing ISearchable make it possible to display something into the search area.</para>
    /// </summary>
    public interface ISearchable : IObject
    {
        /// <summary>
        /// Get/Sets the rank of the current ISearchable.
        /// </summary>
        double Rank { get; set; }

        /// <summary>
        /// Allows to highlight the matching portions of the <see cref="SearchTerm"/> in the <see cref="ISearchable.Name"/>.
        /// </summary>
        MutableIndexSet HitMask { get; set; }
    }
}
