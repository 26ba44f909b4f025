/*
 * Gives a flat rank of 50 when the expression appears anywhere in the candidate, ignoring case,
 * and 0 otherwise; null arguments throw and empty ones return 0.
 */
using System;
using System.Text.RegularExpressions;

namespace Shuriken.Core.Ranking
{
    public class SimpleRankProvider : IRankProvider
    {
        public double CalculateRank(string candidate, string expression)
        {
            if (null == expression || null == candidate)
            {
                throw new NullReferenceException("Null Parameters passed!");
            }

            if (expression.Length < 1)
            {
                return 0;
            }

            if (candidate.Length < 1)
            {
                return 0;
            }

            // The expression is escaped so its characters match literally; the surrounding \w* can
            // match nothing, so this is a plain case-insensitive substring test.
            Regex rex = new Regex("\\w*" + Regex.Escape(expression) + "\\w*", RegexOptions.IgnoreCase);
            if (rex.IsMatch(candidate))
            {

                return 50;
            }

            return 0.0;
        }

        public double CalculateRank(string candidate, string expression, MutableIndexSet hitMask)
        {
            hitMask = new MutableIndexSet();
            return CalculateRank(candidate, expression);
        }
    }
}
