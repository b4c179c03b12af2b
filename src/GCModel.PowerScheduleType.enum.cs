namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Enumeration of the types of power (heat/cool) schedules
    /// </summary>
    public enum PowerScheduleType
    {
        /// <summary>
        /// Member values follow their declaration order, so reordering changes any stored numeric
        /// value.
        /// </summary>
        Custom,
        SevenDaysOn,
        FiveAndTwoOff,
        FiveAndTwoOn,
        AlwaysOn,
    }
}
