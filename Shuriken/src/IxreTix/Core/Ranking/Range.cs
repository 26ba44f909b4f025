namespace Shuriken.Core.Ranking
{
	using System;

	/// <summary>
	/// The Range class is used in conjunction with the StringSearch class. Its main
	/// purpose is to aid in the search of a fragment in a certain text.
	/// </summary>
	public class Range
	{
		/// <summary>
		/// Returned when a search fails to find a match. Not used directly much.
		/// </summary>
		public static int NotFound = Int32.MaxValue;
		/// <summary>
		/// Location is Int32.MaxValue and length is 0, so MaxRange on it is Int32.MaxValue. Adding
		/// any positive length would overflow.
		/// </summary>
		public static Range NullRange = new Range(Range.NotFound, 0);

		private int _length;
		private int _location;

		/// <summary>
		/// Constructs a Range with location and length.
		/// </summary>
		/// <param name="location">The Location for range.</param>
		/// <param name="length">The length of the range.</param>
		public Range(int location, int length)
		{
			_length = length;
			_location = location;
		}

        /// <summary>
        /// Constructs a Range with the location and length of another range.
        /// </summary>
        /// <param name="range">The range to copy.</param>
        public Range(Range range)
            : this(range.Location, range.Length)
        {
        }

		/// <summary>
		/// The length of the range.
		/// </summary>
		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}


		/// <summary>
		/// The starting location of the range.
		/// </summary>
		public int Location
		{
			get { return _location; }
			set { _location = value; }
		}

		/// <summary>
		/// Both ends are inclusive: Range(2,3) returns true for locations 2 through 5, including
		/// the position just past the last covered index.
		/// </summary>
		public bool LocationInRange(int location)
		{
			if (location < _location) return false;// before start of range
			if ((_location + _length) < location) return false; // after range end
			return true;
		}

		/// <summary>
		/// A read-only property which returns the maximum extent of the range.
		/// </summary>
		public int MaxRange
		{
			// One past the last covered index: Range(2,3) gives 5. The sum is unchecked, so it
			// wraps negative when location plus length exceeds Int32.MaxValue.
			get { return _location + _length; }
		}
		/// <summary>
		/// Returns true if the range is empty meaning... length equals 0.
		/// </summary>
		public bool IsEmpty
		{
			get 
			{
				// Only a length of exactly 0 counts as empty, whatever the location; a negative
				// length does not.
				if (_length == 0) return true;
				else return false;
			}
		}

		/// <summary>
		/// Construct a range (recommended over instantiating it).
		/// </summary>
		/// <param name="loc">Location to start range.</param>
		/// <param name="lenght">Length of range.</param>
		/// <returns></returns>
		public static Range MakeRange(int loc, int lenght)
		{
			return new Range(loc, lenght);
		}

		/// <summary>
		/// Gets the maximum extent of the range.
		/// </summary>
		/// <param name="range">The range to determine the maximum extent of.</param>
		/// <returns>Max range of specified range object.</returns>
		public static int GetMaxRange(Range range)
		{
			// Same value as the MaxRange property.
			return range.Location + range.Length;
		}
        public override string ToString()
        {
            return "Range(Location=" + Location + ",Length=" + Length + ")";
        }
	}
}
