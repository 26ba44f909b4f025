using System;

namespace Shuriken.Core.Ranking
{
    /// <summary>
    /// This class holds information about matched object
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Describes a matched span as a start location and a length.
        /// </summary>
        private int _length;
        /// <summary>
        /// location at the matching token in search match 
        /// </summary>
        private int _location;

        public Range(int location, int length)
        {
            _length = length;
            _location = location;
        }

        public Range(Range range)
            : this(range.Location, range.Length)
        {
        }

        /// <summary>
        /// length of the matching token in search match
        /// </summary>
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Int32.MaxValue as location marks "no match"; NullRange pairs it with length 0, so
        /// IsEmpty is true.
        /// </summary>
        public static int NotFound = System.Int32.MaxValue;
        public static Range NullRange = new Range(NotFound, 0);

        /// <summary>
        /// location at the matching token in search match 
        /// </summary>
        public int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public bool LocationInRange(int location)
        {
            // The span is half open: Range(2,3) covers 2, 3 and 4, and 5 is outside.
            if (location < _location) 
                return false;
            if (location >= _location + _length)
                return false;
            return true;

        }


        /// <summary>
        /// Max range calculated of location + lenght
        /// </summary>
        public int MaxRange
        {
            get
            {
                // One past the last covered index, e.g. Range(2,3) gives 5; with NotFound as
                // location this sum overflows.
                return _location + _length;
            }
        }

        /// <summary>
        /// Is range empty?
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Only the length is checked, so a range at any location with length 0 counts as
                // empty.
                if (_length == 0)
                    return true;
                return false;
            }
        }

        public static Range MakeRange(int loc, int lenght)
        {
            return new Range(loc, lenght);
        }

        public static int GetMaxRange(Range range)
        {
            return range.Location + range.Length;
        }

        /// <summary>
        /// Debug output
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "Range(Location=" + Location + ",Length=" + Length + ")";
        }
    }
}
