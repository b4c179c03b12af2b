/*
 * Converts a week of per-day wake and sleep settings to and from a flat list of schedule entries,
 * timed in minutes across a seven-day span. It also sorts a week into one of a few preset patterns
 * for display. UIScheduleToWSDLSchedule and WSDLScheduleToUISchedule reverse each other's day
 * placement. Entries that are neither SLEEP nor WAKE travel in a separate list, so a round trip
 * keeps them. DetermineType feeds FormatScheduleType, which turns the pattern into a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS = Agilent.Analytical.WS7890.Client.InstrumentScheduleEntryType;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class InstrumentSchedule
    {
        /// <summary>
        /// Minutes per day; entry times count minutes across the week, so day d starts at 1440 * d.
        /// </summary>
        private const int minutesOfDay = 1440;
        private const int daysInWeek = 7;

        /// <summary>
        /// These settings are copied onto every WAKE entry made by UIScheduleToWSDLSchedule, with
        /// the same values for every day.
        /// </summary>
        public class WakeOptions
        {
            public bool WakeToActive { get; set; }
            public bool RunConditioning { get; set; }
        }
        #region conversions from UI to WSDL and back
        /// <summary>
        /// Determine the schedule type of the week. Any other schedule is custom.
        /// </summary>
        public static PowerScheduleType DetermineType(PowerOptionDay[] schedule)
        {
            // find the days of interest
            if ((schedule != null) && (schedule.Length == daysInWeek))
            {
                PowerOptionDay sunday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Sunday);
                PowerOptionDay monday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Monday);
                PowerOptionDay tuesday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Tuesday);
                PowerOptionDay wednesday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Wednesday);
                PowerOptionDay thursday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Thursday);
                PowerOptionDay friday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Friday);
                PowerOptionDay saturday = PowerOptionDay.FindDayInSchedule(schedule, DayOfWeek.Saturday);

                // determine the state 
                bool isalwayson = true;
                // Only the flags are checked: a week where no day wakes or sleeps is AlwaysOn
                // whatever times it stores.
                for (int j = 0; j < daysInWeek; j++)
                {
                    if (schedule[j].WakesToday || schedule[j].SleepsToday)
                    {
                        isalwayson = false;
                        break;
                    }
                }
                if (isalwayson)
                {
                    return PowerScheduleType.AlwaysOn;
                }

                bool is7Days = true;
                for (int j = 1; j < daysInWeek; j++)
                {
                    // Each position is compared with the one before it, so all seven days must
                    // match in times and flags, and Sunday must also both wake and sleep. A week
                    // where every day only wakes, or only sleeps, ends up Custom.
                    if (!(DaysEqual(schedule[j], schedule[j - 1])) || !(sunday.WakesToday && sunday.SleepsToday))
                    {
                        is7Days = false;
                        break;
                    }
                }
                if (is7Days)
                {
                    return PowerScheduleType.SevenDaysOn;
                }



                //5 & 2 on 
                if (DaysEqual(monday, tuesday)
                           && DaysEqual(tuesday, wednesday)
                                && DaysEqual(wednesday, thursday)
                                        && DaysEqual(thursday, friday)
                                                && DaysEqual(sunday, saturday)
                                                        && sunday.WakesToday && sunday.SleepsToday
                                                                && monday.WakesToday && monday.SleepsToday)
                {
                    // Monday to Friday match, Saturday matches Sunday, and both wake and sleep;
                    // since SevenDaysOn was tested first, the weekend times here differ from the
                    // weekday times.
                    return PowerScheduleType.FiveAndTwoOn;
                }

                //5 & 2 off 
                if (DaysEqual(monday, tuesday)
                           && DaysEqual(tuesday, wednesday)
                                && DaysEqual(wednesday, thursday)
                                        && DaysEqual(thursday, friday)
                                                && DaysEqual(sunday, saturday)
                                                        && !sunday.WakesToday && !sunday.SleepsToday
                                                                && monday.WakesToday && monday.SleepsToday)
                {
                    // Same weekday rule, but Saturday and Sunday neither wake nor sleep.
                    return PowerScheduleType.FiveAndTwoOff;
                }

            }
            // A null array, a length other than seven, or any unmatched pattern is Custom.
            return PowerScheduleType.Custom;

        }

        /// <summary>
        /// Compares both times and both flags but not Index; times count even when their flag is
        /// off.
        /// </summary>
        private static bool DaysEqual(PowerOptionDay first, PowerOptionDay second)
        {
            if ((first.SleepTime == second.SleepTime)
                && (first.WakeTime == second.WakeTime)
                && (first.SleepsToday == second.SleepsToday)
                && (first.WakesToday == second.WakesToday))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Days are placed by array position, not by Index, so the input must be in Sunday-first
        /// order as GetWeek builds it. For example, position 1 (Monday) waking at 07:30 gives Time
        /// 0 * 1440 + 450 = 450. Position 0 (Sunday) sleeping at 18:00 gives 6 * 1440 + 1080 =
        /// 9720.
        /// </summary>
        public static IS[] UIScheduleToWSDLSchedule(IEnumerable<PowerOptionDay> days, WakeOptions options, IEnumerable<IS> NonUISchedule)
        {

            PowerOptionDay[] week = days.ToArray();
            List<IS> schedule = new List<IS>();
            for (int i = 0; i < week.Length; i++)
            {
                if (week[i].SleepsToday)
                {
                    IS sleep = new IS();
                    sleep.Action = InstrumentScheduleOperationType.SLEEP;
                    // Convert.ToInt32 rounds TotalMinutes to a whole minute, with halves going to
                    // even, so seconds are not kept.
                    sleep.Time = minutesOfDay * ((i + 6) % daysInWeek) + Convert.ToInt32(week[i].SleepTime.TotalMinutes);
                    schedule.Add(sleep);
                }
                if (week[i].WakesToday)
                {
                    IS wake = new IS();
                    wake.Action = InstrumentScheduleOperationType.WAKE;
                    wake.RunConditioningMethod = options.RunConditioning;
                    wake.WakeToActive = options.WakeToActive;

                    wake.Time = minutesOfDay * ((i + 6) % daysInWeek) + Convert.ToInt32(week[i].WakeTime.TotalMinutes);
                    schedule.Add(wake);
                }
            }

            // do not forget the non UI schedule
            if (NonUISchedule != null)
            {
                // Entries the UI does not edit are merged back unchanged, so converting a week
                // does not drop them.
                schedule.AddRange(NonUISchedule);
            }
            // OrderBy is stable, so entries with the same Time keep their insertion order.
            return schedule.OrderBy(r => r.Time).ToArray();
        }
        /// <summary>
        /// Converting from a WSDL type to the UI PowerOptionDay type.
        /// </summary>
        /// <param name="schedule">The schedule type to convert.</param>
        /// <returns>The week of powerOptionDays</returns>
        public static IEnumerable<PowerOptionDay> WSDLScheduleToUISchedule(IS[] schedule, List<IS> NonUISchedule)
        {
            // get the blank week.
            if (NonUISchedule != null)
            {
                // The caller's list is emptied and refilled, so afterwards it holds only this
                // schedule's other actions.
                NonUISchedule.Clear();
            }
            // Days with no entry keep the blank week's false flags and zero times.
            PowerOptionDay[] week = PowerOptionDay.GetWeek();
            foreach (IS entry in schedule)
            {
                // This reverses the day placement in UIScheduleToWSDLSchedule. Time 450 is day 0,
                // plus one gives position 1 (Monday); Time 9720 is day 6, plus one wraps to
                // position 0 (Sunday). A later entry for the same day and action overwrites an
                // earlier one.
                switch (entry.Action)
                {
                    case InstrumentScheduleOperationType.SLEEP:
                        // it's possible to overwrite the same day.
                        week[((entry.Time / minutesOfDay) + 1) % daysInWeek].SleepsToday = true;
                        week[((entry.Time / minutesOfDay) + 1) % daysInWeek].SleepTime = new TimeSpan(0, entry.Time % minutesOfDay, 0);
                        break;
                    case InstrumentScheduleOperationType.WAKE:
                        week[((entry.Time / minutesOfDay) + 1) % daysInWeek].WakesToday = true;
                        week[((entry.Time / minutesOfDay) + 1) % daysInWeek].WakeTime = new TimeSpan(0, entry.Time % minutesOfDay, 0);
                        break;
                    // Other actions are kept only when a list was passed; otherwise they are
                    // dropped.
                    default:
                        if (NonUISchedule != null)
                        {
                            NonUISchedule.Add(entry);
                        }
                        break;
                }
            }
            return week;
        }

        /// <summary>
        /// An unrecognised value gives an empty string.
        /// </summary>
        public static string FormatScheduleType(PowerScheduleType t)
        {
            switch (t)
            {
                case PowerScheduleType.AlwaysOn:
                    return u18N.InstrumentNeverStandby;
                case PowerScheduleType.SevenDaysOn:
                    return u18N.InstrumentSameSchedule7Days;
                case PowerScheduleType.FiveAndTwoOn:
                    return u18N.InstrumentSchedule5DaysOn2DaysOn;
                case PowerScheduleType.FiveAndTwoOff:
                    return u18N.InstrumentSchedule5DaysOn2DaysOff;
                case PowerScheduleType.Custom:
                    return u18N.InstrumentScheduleCustom;
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
