/*
 * Scores how well a typed abbreviation matches a candidate string, giving a value between 0 and 1,
 * and can record which candidate characters were matched. CalculateRank rejects null or empty
 * input and hands off to a recursive ScoreForAbbreviation. That method finds the longest leading
 * piece of the abbreviation in the candidate, recurses on the rest of both strings after that
 * piece, and blends the matched, skipped and leftover lengths into one ratio. RangeOfString does
 * the case-insensitive lookup inside a window, and SubstringWithRange cuts out the abbreviation
 * pieces.
 */
using System;

namespace Shuriken.Core.Ranking
{
    public class QSRankProvider : IRankProvider
    {
        private double ScoreForAbbreviation(string candidate, string abbreviation)
        {
            return ScoreForAbbreviation(candidate, abbreviation, null);
        }

        private double ScoreForAbbreviation(string candidate, string abbreviation, MutableIndexSet mask)
        {
            return ScoreForAbbreviation(candidate, abbreviation, Range.MakeRange(0, candidate.Length), Range.MakeRange(0, abbreviation.Length), mask);

        }

        /// <summary>
        /// Tries the longest leading piece of the remaining abbreviation first and shrinks it one
        /// character at a time; the first piece that is found, fits, and lets the rest match too
        /// decides the result, so shorter pieces are then not tried. Example: for "cp" against
        /// "Control Panel", "cp" is not found, then "c" matches at 0 and "p" matches at 8 in the
        /// recursion, and the overall score works out to 11.7 / 13 = 0.9.
        /// </summary>
        private double ScoreForAbbreviation(string candidate, string abbreviation, Range searchRange, Range abbreviationRange, MutableIndexSet mask)
        {
            Range stringRange = new Range(0, 0);
            Range stringRangeToUse = new Range(0, 0);

            // Nothing is left to match, so each leftover candidate character is worth 0.9 once the
            // caller multiplies this by their count.
            if (abbreviationRange.Length == 0)
                return 0.9;

            // More abbreviation characters than candidate characters left can never all match.
            if (abbreviationRange.Length > searchRange.Length)
                return 0.0;

            for (int startingLen = abbreviationRange.Length; startingLen > 0; startingLen--)
            {
                stringRange = RangeOfString(candidate, SubstringWithRange(abbreviation, Range.MakeRange(abbreviationRange.Location, startingLen)), searchRange);

                if (Range.NotFound == stringRange.Location)
                    continue;

                // The whole remaining abbreviation, not only this piece, must fit before the
                // window ends, or the recursion could not finish.
                if (stringRange.Location + abbreviationRange.Length > Range.GetMaxRange(searchRange))
                    continue;

                // Adds the matched candidate indexes to the caller's mask; a null mask skips
                // recording.
                if (mask != null)
                    mask.addIndexesInRange(stringRange);

                // The recursion searches only the candidate text after this match, up to the end
                // of the current window.
                stringRangeToUse.Location = Range.GetMaxRange(stringRange);
                stringRangeToUse.Length = Range.GetMaxRange(searchRange) - stringRangeToUse.Location;

                double subScore = ScoreForAbbreviation(candidate, abbreviation, stringRangeToUse, Range.MakeRange(abbreviationRange.Location + startingLen, abbreviationRange.Length - startingLen), mask);

                // A zero sub-score means the rest of the abbreviation could not be placed after
                // this piece, so the loop tries a shorter piece.
                if (subScore != 0.0)
                {
                    // Starts from the number of candidate characters consumed, from the window
                    // start through the end of the match.
                    double score = stringRangeToUse.Location - searchRange.Location;

                    // Characters skipped before the match are charged. After a whitespace
                    // boundary, skipped whitespace costs 1 and other characters 0.15, and the
                    // space right before the match costs nothing. At an uppercase start, skipped
                    // uppercase letters cost 1 and others 0.15. Otherwise every skipped character
                    // costs 1.
                    if (stringRange.Location > searchRange.Location)
                    {
                        int whiteSpaceIndex = 0;
                        if (Char.IsWhiteSpace(candidate, stringRange.Location - 1))
                        {
                            for (whiteSpaceIndex = (stringRange.Location - 2); whiteSpaceIndex >= searchRange.Location; whiteSpaceIndex--)
                            {
                                if (Char.IsWhiteSpace(candidate, whiteSpaceIndex))
                                    score--;
                                else
                                    score -= 0.15;
                            }
                        }
                        else if (Char.IsUpper(candidate, stringRange.Location))
                        {
                            for (whiteSpaceIndex = stringRange.Location - 1; whiteSpaceIndex >= searchRange.Location; whiteSpaceIndex--)
                                if (Char.IsUpper(candidate, whiteSpaceIndex))
                                    score--;
                                else
                                    score -= 0.15;
                        }
                        else
                        {
                            score -= stringRange.Location - searchRange.Location;
                        }
                    }

                    // The rest of the window adds its sub-score weighted by its length, so a good
                    // match of the rest scores close to one per character.
                    score += subScore * (stringRangeToUse.Length);

                    // Dividing by the window length keeps the result between 0 and 1; in the
                    // example the inner call gives (8 - 0.9 + 0.9 * 4) / 12 ≈ 0.892.
                    score /= searchRange.Length;
                    return score;
                }
            }

            return 0.0;
        }
        public double CalculateRank(string candidate, string expression)
        {
            return CalculateRank(candidate, expression, null);
        }

        public double CalculateRank(string candidate, string expression, MutableIndexSet hitMask)
        {
            if (null == candidate || candidate == string.Empty)
                return 0.0;

            if (null == expression || expression == string.Empty)
                return 0.0;

            return ScoreForAbbreviation(candidate, expression, hitMask);

        }

        public Range RangeOfString(string subject, string aString)
        {
            return RangeOfString(subject, aString, new Range(0, subject.Length));
        }

        public Range RangeOfString(string subject, string aString, Range searchRange)
        {
            Range returnVal = new Range(Range.NotFound, 0);

            if (null == subject)
            {
                throw new System.NullReferenceException();
            }

            // Null or empty inputs and a failed search all return Range.NullRange.
            if (subject == System.String.Empty)
            {
                return Range.NullRange;
            }

            if (null == aString)
            {
                return Range.NullRange;
            }

            if (aString == System.String.Empty)
            {
                return Range.NullRange;
            }

            // Both strings are lowercased so the search ignores case, and the count argument keeps
            // IndexOf inside the window.
            int rangeStart = subject.ToLower().IndexOf(aString.ToLower(), searchRange.Location, searchRange.Length);
            if (rangeStart == -1)
            {
                return Range.NullRange;
            }

            return new Range(rangeStart, aString.Length);
        }


        public string SubstringWithRange(string subject, Range aRange)
        {
            return subject.Substring(aRange.Location, aRange.Length);
        }
    }
}
