namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Enumeration of the flag bits within the instrument's eSynth flags
    /// </summary>
    public enum ESynthFlags
    {
        /// <summary>
        /// Each member's value is its bit position, so reordering members changes the meaning of
        /// the stored flags.
        /// </summary>
        ValveBox,
        GCxGC,
        SpotRover,
        Riptide,
        ColumnTags,
		BBoard,
		MSS,
		BaxterOven,
		H2Sensor,
		/// <summary>
		/// OptionCount must stay last, because its value equals the number of option bits declared
		/// above it.
		/// </summary>
		OptionCount,	// Add any new option bits above here
    }
}
