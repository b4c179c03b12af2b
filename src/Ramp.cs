using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GC
{
    /// <summary>
    /// Changes to a whole method program (a <see cref="RampControl"/>).
    /// </summary>
    public static class Ramp
    {
        /// <summary>
        /// Returns a copy of the program stretched or shrunk in time so its total time is the new
        /// run time (minutes). Every hold time is scaled by newRunTime / old run time and every
        /// rate divided by it, so the setpoints reached stay the same and only the pace changes.
        /// A program with no time (0 total) gets the whole run time as its initial hold. A null
        /// program or a run time that is not positive is returned unchanged.
        /// </summary>
        public static RampControl SetNewRuntime(double newRunTime, RampControl program)
        {
            if (program == null || !(newRunTime > 0))
            {
                return program;
            }

            RampControl result = new RampControl
            {
                InitialValue = program.InitialValue,
                InitialHoldTime = program.InitialHoldTime,
                PostRunValue = program.PostRunValue,
                State = program.State,
            };
            if (program.Ramp != null)
            {
                result.Ramp = new RampSpec[program.Ramp.Length];
                for (int i = 0; i < program.Ramp.Length; ++i)
                {
                    RampSpec spec = program.Ramp[i];
                    result.Ramp[i] = (spec == null) ? null : new RampSpec { Rate = spec.Rate, Next = spec.Next, HoldTime = spec.HoldTime };
                }
            }

            double oldRunTime = Utility.TotalRampTime(program);
            if (oldRunTime <= 0)
            {
                result.InitialHoldTime = newRunTime;
                return result;
            }

            double factor = newRunTime / oldRunTime;
            result.InitialHoldTime *= factor;
            if (result.Ramp != null)
            {
                foreach (RampSpec spec in result.Ramp)
                {
                    if (spec != null)
                    {
                        // A rate of 0 ends the program and stays 0.
                        spec.Rate /= factor;
                        spec.HoldTime *= factor;
                    }
                }
            }
            return result;
        }
    }
}
