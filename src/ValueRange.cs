namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Represents minimum and maximum double precision numeric values.
    /// </summary>
    public struct ValueRange
    {
        /// <summary>
        /// A ValueRange struct initialized to all zeroes.
        /// </summary>
        public static readonly ValueRange Empty = new ValueRange(0, 0);
        /// <summary>
        /// Constructor that initializes the structure to the specified minimum and maximum values
        /// </summary>
        /// <param name="minimum">Lower limit in the valid range</param>
        /// <param name="maximum">Upper limit of the valid range</param>
        public ValueRange(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }
        /// <summary>
        /// Smallest value in the range inclusive.
        /// </summary>
        public double Minimum;
        /// <summary>
        /// Highest value in the range inclusive.
        /// </summary>
        public double Maximum;
    }
}
