/*
 * Holds one day's wake and sleep flags and times, tagged with its day of week. It also offers a
 * blank Sunday-first week and a lookup of a day by its tag. The schedule conversion and
 * classification code reads and fills these objects.
 */
using System;
using System.Globalization;
using Agilent.Analytical.UIShared;
namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Class that holds the instrument schedule for one day.
    /// </summary>
    public class PowerOptionDay
    {
        private DayOfWeek m_index;
        private bool m_sleeps;
        private bool m_wakes;
        private TimeSpan m_wakeTime;
        private TimeSpan m_sleepTime;

        /// <summary>
        /// Array position equals the DayOfWeek value, from Sunday at 0 to Saturday at 6, which the
        /// conversion code relies on because it indexes days by position. Each day starts with both
        /// flags false and zero times.
        /// </summary>
        internal static PowerOptionDay[] GetWeek()
        {
            PowerOptionDay[] days = new PowerOptionDay[7];
            for (int i = 0; i < 7; i++)
            {
                days[i] = new PowerOptionDay();
            }
            days[0].Index = DayOfWeek.Sunday;
            days[1].Index = DayOfWeek.Monday;
            days[2].Index = DayOfWeek.Tuesday;
            days[3].Index = DayOfWeek.Wednesday;
            days[4].Index = DayOfWeek.Thursday;
            days[5].Index = DayOfWeek.Friday;
            days[6].Index = DayOfWeek.Saturday;
            return days;
        }

        /// <remarks>
        /// the serializer *must* have a default constructor to operate normally
        /// the CLR will produce: "No parameterless constructor defined for this object"
        /// when trying serialize without a public, default constructor
        /// </remarks>
        public PowerOptionDay() { }

        /// <summary>
        /// Stores the values as given, with no check on time range or on the flags.
        /// </summary>
        public PowerOptionDay(DayOfWeek index, bool wakesToday, TimeSpan wakeTime, bool sleepsToday, TimeSpan sleepTime)
        {
            m_index = index;
            m_wakes = wakesToday;
            m_wakeTime = wakeTime;
            m_sleeps = sleepsToday;
            m_sleepTime = sleepTime;
        }

        /// <summary>
        /// The day of week.
        /// Sunday is 0
        /// </summary>
        public DayOfWeek Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// The name is looked up in the current UI culture each time it is read, so it follows
        /// culture changes.
        /// </summary>
        public string LocalizedName
        {
            get
            {
                return CultureInfo.CurrentUICulture.DateTimeFormat.GetDayName(m_index);
            }
        }

        public bool WakesToday
        {
            get { return m_wakes; }
            set { m_wakes = value; }
        }

        public bool SleepsToday
        {
            get { return m_sleeps; }
            set { m_sleeps = value; }
        }

        public TimeSpan WakeTime
        {
            get { return m_wakeTime; }
            set { m_wakeTime = value; }
        }

        public TimeSpan SleepTime
        {
            get { return m_sleepTime; }
            set { m_sleepTime = value; }
        }

        /// <summary>
        /// Returns the first non-null day whose Index matches, so later duplicates are never
        /// returned. Returns null when the array is null or holds no such day.
        /// </summary>
        public static PowerOptionDay FindDayInSchedule(PowerOptionDay[] schedule, DayOfWeek dayToFind)
        {
            if (schedule != null)
            {
                foreach (PowerOptionDay theday in schedule)
                {
                    if (theday != null)
                    {
                        if (theday.Index == dayToFind)
                        {
                            return theday;
                        }
                    }
                }
            }
            return null;
        }
    }


  



    
    
}
