/*
 * Keeps one shared column flow calculator, reached through string-keyed driver items, that relates
 * inlet pressure, flow and linear velocity for a column. The calculator is either volatile (id
 * -1), working on its own copy of length, diameter and film thickness with the FlowEngine
 * formulas, or connected to a capillary column of a GasChromatograph, whose column model supplies
 * the pneumatics. Input setters clear the Valid flag, and the Pi, F and V setters also record
 * which of the three is the independent variable. The Pi, F and V getters call Recalculate, which
 * derives the other two. Every driver call requires exactly two id items and dispatches on the
 * second.
 */
using System;
using System.Text;

using Agilent.Analytical.UIShared;
using ContractType=Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{


public class CFT
{
   /// <summary>
   /// Holds whichever of pressure, flow or velocity was set last; Recalculate solves for the other
   /// two from it.
   /// </summary>
   private enum IndepVar { P, F, V };  // Independent variable of the flow calc.

   #region Driver Item Calls
   /// <summary>
   /// Created lazily by DriverItemCFT and shared by all static driver item calls, so settings
   /// persist from one call to the next.
   /// </summary>
   private static CFT s_CFT;

   /// <summary>
   /// Handles the integer item "column". The value is a 1-based column number that reset
   /// decrements, so 0, a number beyond the GC's columns, or a null gc gives the volatile
   /// calculator. A null array or a missing object ends quietly through the swallowed exceptions.
   /// </summary>
   public static void SetDriverItem(string[] idItems, int value, GasChromatograph gc)
   {
         try
         {
            CFT cft = DriverItemCFT();   // Take effect immediately.
            // The gc link is dropped before the item count is checked, so even a call with the
            // wrong count detaches it.
            cft.gc = null;                // Volatile shifted column.
            if (idItems.Length != 2)
            {
               return;
            }

            switch (idItems[1])
            {
               case "column":
                  cft.reset(value, gc);    // Note that value = id + 1
                  break;
            }
         }
         catch (NullReferenceException) {}
         catch (IndexOutOfRangeException) {}
   }

   /// <summary>
   /// Handles string items: "gas" picks a gas by name prefix, and "ramp" writes a ramp to the
   /// connected column.
   /// </summary>
   public static void SetDriverItem(string[] idItems, string value)
   {
         try
         {
            if (idItems.Length != 2)
            {
               return;
            }

            CFT cft = DriverItemCFT();
            switch (idItems[1])
            {
               case "gas":
                  // Takes the first GasType, in Enum.GetValues order, whose name starts with the
                  // value ignoring case. A match on UNSELECTED leaves the gas unchanged, and no
                  // match changes nothing.
                  foreach (GasType gas in Enum.GetValues(typeof(GasType)))
                  {
                     if (gas.ToString().StartsWith(value, true, null))
                     {
                        if (gas == GasType.UNSELECTED)
                        {
                           break;
                        }
                        cft.gas = gas;
                        break;
                     }
                  }
                  break;

               case "ramp":
                  // Ramps belong to a real column, so the volatile calculator (id -1) has none to
                  // write.
                  if (cft.id < 0)
                  {
                     return;
                  }
                  // Expects a mode letter, an equals sign and then the ramp text, such as F=
                  // followed by the ramp. The letter is case-insensitive and picks switching flow
                  // or switching pressure control.
                  if ((value.Length < 2) || (value[1] != '='))
                  {
                     return;
                  }

                  ContractType.ColumnFlowModeEnum fpControlMode;
                  switch (value[0])
                  {
                     case 'F':
                     case 'f':
                        fpControlMode = ContractType.ColumnFlowModeEnum.SwitchingFlow;
                        break;
                     case 'P':
                     case 'p':
                        fpControlMode = ContractType.ColumnFlowModeEnum.SwitchingPressure;
                        break;
                     default:
                        return;
                  }

                  // Everything after the two-character prefix is parsed by Utility.StringToRamp
                  // and written to the GC's column together with the chosen mode.
                  ContractType.RampControl ramp = Utility.StringToRamp(value.Substring(2));
                  cft.gc.GCColumns.SetRamp(ramp, cft.id, fpControlMode);
                  break;
            }
         }
         catch (NullReferenceException) {}
         catch (IndexOutOfRangeException) {}
   }

   /// <summary>
   /// Handles numeric items. The psi variants divide by Units.MicroBarToPsi, and the vac variants
   /// subtract PNTP from the given value. An absolute 0 therefore gives Po = -PNTP, which Report
   /// shows as vacuum.
   /// </summary>
   public static void SetDriverItem(string[] idItems, double value)
   {
         try
         {
            if (idItems.Length != 2)
            {
               return;
            }

            CFT cft = DriverItemCFT();
            switch (idItems[1])
            {
               case "pi": cft.Pi = value; break;
               case "po": cft.Po = value; break;
               case "vac": cft.Po = value - UIShared.FlowEngine.PNTP; break;

               case "vacpsi": cft.Po = value/Units.MicroBarToPsi - UIShared.FlowEngine.PNTP; break;
               case "pipsi": cft.Pi = value/Units.MicroBarToPsi; break;
               case "popsi": cft.Po = value/Units.MicroBarToPsi; break;

               case "f": cft.F = value; break;
               case "v": cft.V = value; break;

               case "t": cft.T = value; break;
               case "l": cft.L = value; break;

               // The Driver scale is in microns rather than meters.
               // Also note that this column value is used for both capillary and packed.
               case "d": cft.D = value/cft.MeterToMicron; break;
               case "th": cft.th = value/cft.MeterToMicron; break;

               case "time": cft.time = value; break;
            }
         }
         catch (NullReferenceException) {}
         catch (IndexOutOfRangeException) {}
   }

   /// <summary>
   /// Returns the 1-based column number (id + 1, so 0 for the volatile calculator). A wrong item
   /// count or an unknown key returns int.MinValue instead. The same value is also given through
   /// itemValue.
   /// </summary>
   public static int GetDriverItem(string[] idItems, out int itemValue)
   {
      itemValue = int.MinValue;
      if (idItems.Length != 2)
      {
         return itemValue;
      }
      CFT cft = DriverItemCFT();
      try
      {
         switch (idItems[1])
         {
            case "column": itemValue = cft.id + 1; break;
         }
      }
      catch (NullReferenceException) {}
      catch (IndexOutOfRangeException) {}
      return itemValue;
   }

   /// <summary>
   /// Returns the gas name or the full Report text. For a connected column, "ramp" returns its ramp
   /// prefixed with F= or P=, the same form SetDriverItem accepts. Anything else returns an empty
   /// string.
   /// </summary>
   public static string GetDriverItem(string[] idItems, out string itemValue)
   {
      itemValue = string.Empty;
      if (idItems.Length != 2)
      {
         return itemValue;
      }
      CFT cft = DriverItemCFT();
      try
      {
         switch (idItems[1])
         {
            case "gas":
               itemValue = cft.gas.ToString();
               break;
            case "report":
               itemValue = cft.Report();
               break;
            case "ramp":
               if (cft.id < 0)   // Handle volatile separately.
               {
                  break;
               }
               ContractType.ColumnFlowModeEnum fpControlMode = ContractType.ColumnFlowModeEnum.None;
               itemValue = Utility.RampToString(cft.gc.GCColumns.GetRamp(cft.id, ref fpControlMode));
               string fpMode = Utility.IsFlowControl(fpControlMode) ? "F=" : "P=";
               itemValue = fpMode + itemValue;
               break;
         }
      }
      catch (NullReferenceException) {}
      catch (IndexOutOfRangeException) {}
      return itemValue;
   }

   /// <summary>
   /// Reverses the numeric setter's conversions: vac adds PNTP back, the psi items multiply by
   /// Units.MicroBarToPsi, and d, designd and th return microns. pi, f and v run Recalculate first.
   /// double.MinValue marks a wrong item count or an unknown key.
   /// </summary>
   public static double GetDriverItem(string[] idItems, out double itemValue)
   {
      itemValue = double.MinValue;
      if (idItems.Length != 2)
      {
         return itemValue;
      }
      CFT cft = DriverItemCFT();
      try
      {
         switch (idItems[1])
         {
            case "pi": itemValue = cft.Pi; break;
            case "po": itemValue = cft.Po; break;
            case "vac": itemValue = cft.Po + UIShared.FlowEngine.PNTP; break;
            case "vacpsi": itemValue = (cft.Po + UIShared.FlowEngine.PNTP) * Units.MicroBarToPsi; break;
            case "pipsi": itemValue = cft.Pi * Units.MicroBarToPsi; break;
            case "popsi": itemValue = cft.Po * Units.MicroBarToPsi; break;

            case "f": itemValue = cft.F; break;
            case "v": itemValue = cft.V; break;
            case "t": itemValue = cft.T; break;
            case "l": itemValue = cft.L; break;
            case "designl": itemValue = cft.CalculateDesignLength(); break;

            // The Driver scale is in microns rather than meters.
            case "d": itemValue = cft.D*cft.MeterToMicron; break;
            case "designd": itemValue = cft.CalculateDesignDiameter()*cft.MeterToMicron; break;
            case "th": itemValue = cft.th*cft.MeterToMicron; break;

            case "time": itemValue = cft.time; break;
         }
      }
      catch (NullReferenceException) {}
      catch (IndexOutOfRangeException) {}
      return itemValue;
   }

   /// <summary>
   /// Lazily creates the shared calculator; its constructor leaves it volatile with default
   /// dimensions.
   /// </summary>
   public static CFT DriverItemCFT()
   {
      if (s_CFT == null)
      {
         s_CFT = new CFT();
      }
         return s_CFT;
   }

   /// <summary>
   /// With no GC passed, this always takes the volatile branch, whatever the id.
   /// </summary>
   private void reset(int id)
   {
      reset(id, null);
   }
  
   private void reset(int id, GasChromatograph gc)
   {
      id--;    // id parameter is biased from the Driver.
      // After the decrement, driver value 1 selects column index 0 and driver value 0 selects
      // volatile. Indexes from MAX_GCCOLUMNS upward also fall back to volatile.
      if ((id < 0) || (id >= GCColumn.MAX_GCCOLUMNS) || (gc == null))
      {
         this.id = -1;
         this.gc = null;
         // Earlier dimensions survive a reset: a copy of them, so that after a real column the
         // volatile edits never reach the GC's column. Defaults are applied only on first creation.
         if (this.ColumnInfo != null)
         {  // If the column object exits, then no need to recreate it unnecessarily.
            // Only the dimensions are copied. Gas, temperature, pressures, flow, velocity and the
            // independent variable keep whatever values the calculator last held.
            this.ColumnInfo = new ContractType.GC_ColumnInfo { NominalLength = L, NominalDiameter = D, FilmThickness = th };
            return;
         }

         // Runs on first creation only: a new column object, default dimensions (length 30,
         // diameter 320 microns, film 0.5 microns), and pneumatics with pressure as the
         // independent variable.
         this.ColumnInfo = new ContractType.GC_ColumnInfo();
         L = 30.0;
         D = 320.0 / MeterToMicron;
         th = 0.5 / MeterToMicron;
         m_pfv.Temperature = 50.0;
         m_pfv.gas = GasType.HYDROGEN;
         m_pfv.Flow = 0.0;
         m_pfv.Velocity = 0.0;
         m_pfv.Pin = 0.0;
         m_pfv.Pout = 0.0;
         m_pfv.Valid = true;
         m_indepVar = IndepVar.P;
         return;
      }

      // Connect the object to a column.
      this.id = id;
      this.gc = gc;
      // From here on, L, D and th read and write the GC's own configuration entry for this column.
      this.ColumnInfo = this.gc.GCColumns.ColumnConfiguration[id];

      //NB: The following is opportunistically preventing packed columns (or compound columns
      // starting with a packed segment) from being associated with Pressure/Velocity/Flowt
      // now that the underlying FlowEngine cannot handle their dimensions.
      // Otherwise, they'd trip the ArithmeticException of FlowEngine.RawToPhysical().
      // Not to mention the fact that there is no way to express packed columns in the
      // calculators.
      if (!this.gc.GCColumns.IsColumnCapillary(id))
      {
         // ColumnInfo is already set, so this volatile reset copies the packed column's dimensions
         // instead of applying defaults.
         reset(0);   // Default packed column to volatile.
         return;
      }

      time = 0.0;   // Always start at zero.
   }
   #endregion Driver Item Calls
   
   /// <summary>
   /// Field initialisers run before the constructor body, so this value is set by the time the
   /// constructor's reset(0) divides by it.
   /// </summary>
   private readonly double MeterToMicron = 1.0E+6;
   private CFT()                 // Access thru factory method.
   {
      // Must exist before reset runs, because reset writes into its fields.
      m_pfv = new Pneumatics();
      reset(0);
   }
   private Pneumatics m_pfv;        // Pressure/Flow/Velocity calculations.
   private ContractType.GC_ColumnInfo m_info;
   private IndepVar m_indepVar;   // Flow configuration.

   /// <summary>
   /// For a connected column, Recalculate reads this time to evaluate the ramp and the pneumatics.
   /// </summary>
   public double time
   {
      get { return m_pfv.time; }
      set
      {
         m_pfv.time = value;
         m_pfv.Valid = false;
      }
   }


   /// <summary>
   /// Reading Pi first brings the results up to date; setting it makes pressure the independent
   /// variable.
   /// </summary>
   public double Pi
   {
      get
      {
         Recalculate();
         return m_pfv.Pin;
      }
      set
      {
         m_pfv.Pin = value;
         m_pfv.Valid = false;
         m_indepVar = IndepVar.P;
      }
   }

   /// <summary>
   /// Outlet pressure is only ever an input, so its getter does not recalculate.
   /// </summary>
   public double Po
   {
      get { return m_pfv.Pout;}
      set
      {
         m_pfv.Pout = value;
         m_pfv.Valid = false;
      }
   }

   /// <summary>
   /// Setting flow makes it the independent variable, so Recalculate solves inlet pressure and then
   /// velocity from it.
   /// </summary>
   public double F
   {
      get
      {
         Recalculate();
         return m_pfv.Flow;
      }
      set
      {
         m_pfv.Flow = value;
         m_pfv.Valid = false;
         m_indepVar = IndepVar.F;
      }
   }

   /// <summary>
   /// Setting velocity makes Recalculate solve inlet pressure from it, then flow from that
   /// pressure.
   /// </summary>
   public double V
   {
      get
      {
         Recalculate();
         return m_pfv.Velocity;
      }
      set
      {
         m_pfv.Velocity = value;
         m_pfv.Valid = false;
         m_indepVar = IndepVar.V;
      }
   }

   public GasType gas
   {
      get { return m_pfv.gas; }
      set
      {
         m_pfv.gas = value;
         m_pfv.Valid = false;
      }
   }

   public double T
   {
      get { return m_pfv.Temperature; }
      set
      {
         m_pfv.Temperature = value;
         m_pfv.Valid = false;
      }
   }

   /// <summary>
   /// Column dimensions live in ColumnInfo, which is either the calculator's own copy or, when
   /// connected, the GC's column entry.
   /// </summary>
   public double L
   {
      get
      {
         return ColumnInfo.NominalLength;
      }
      set
      {
         ColumnInfo.NominalLength = value;
         m_pfv.Valid = false;
      }
   }

   public double D
   {
      get
      {
         return ColumnInfo.NominalDiameter;
      }
      set
      {
         ColumnInfo.NominalDiameter = value;
         m_pfv.Valid = false;
      }
   }

   public double th
   {
      get
      {
         return ColumnInfo.FilmThickness;
      }
      set
      {
         ColumnInfo.FilmThickness = value;
         m_pfv.Valid = false;
      }
   }

   private ContractType.GC_ColumnInfo ColumnInfo
   {
      get { return m_info; }
      set { m_info = value; }
   }

   public int id
   {
      get;
      set;
   }

   public GasChromatograph gc
   {
      get;
      set;
   }

   /// <summary>
   /// Volatile results are cached until any input setter clears Valid. A real column takes fresh
   /// pneumatics from the column model at the current time and ramp value on every read, so its
   /// gas, temperature, outlet, Pi, F and V are the GC's (values set for them are replaced) and a
   /// change made elsewhere in the GC, or through "ramp", is seen at once.
   /// </summary>
   private void Recalculate()
   {
      if (m_pfv.Valid && id < 0)         // If everything's already calculated, just return.
      {
         return;
      }

      if (id >= 0)
      {
         #region Ramp (column)
         ContractType.ColumnFlowModeEnum fpControlMode = ContractType.ColumnFlowModeEnum.None;
         ContractType.RampControl rampRaw = gc.GCColumns.GetRamp(id, ref fpControlMode);
         double rampValue = Utility.RampValue(rampRaw, time);

         // The ramp's value at the current time is applied as a flow or a pressure setpoint to
         // match the column's mode. The whole pneumatics object is then replaced, and the method
         // returns before Valid is set.
         m_pfv = gc.GCColumns.GetPneumatics(id, time, rampValue, Utility.IsFlowControl(fpControlMode) ? 'F' : 'P');
         return;
         #endregion
      }
      else     // Old CFT volatile column code.
      {
         // Each branch starts from the independent variable plus outlet pressure, temperature,
         // dimensions and gas. Where inlet pressure is unknown, it is solved first and the
         // remaining value is derived from it.
         switch (m_indepVar)
         {
            case IndepVar.F:
               m_pfv.Pin = UIShared.FlowEngine.ColumnPressure(m_pfv.Flow, m_pfv.Pout, m_pfv.Temperature, L, D, th, m_pfv.gas);
               m_pfv.Velocity = UIShared.FlowEngine.ColumnVelocity(m_pfv.Pin, m_pfv.Pout, m_pfv.Temperature, L, D, th, m_pfv.gas);
               break;
            case IndepVar.P:
               m_pfv.Flow = UIShared.FlowEngine.ColumnFlow(m_pfv.Pin, m_pfv.Pout, m_pfv.Temperature, L, D, th, m_pfv.gas);
               m_pfv.Velocity = UIShared.FlowEngine.ColumnVelocity(m_pfv.Pin, m_pfv.Pout, m_pfv.Temperature, L, D, th, m_pfv.gas);
               break;
            case IndepVar.V:
               m_pfv.Pin = UIShared.FlowEngine.PressureFromVelocity(m_pfv.Velocity, m_pfv.Pout, m_pfv.Temperature, L, D, th, m_pfv.gas);
               m_pfv.Flow = UIShared.FlowEngine.ColumnFlow(m_pfv.Pin, m_pfv.Pout, m_pfv.Temperature, L, D, th, m_pfv.gas);
               break;
            }
      }

      m_pfv.Valid = true;
   }


   /// <summary>
   /// Solves for the diameter that gives the stored flow at the stored pressures, using the current
   /// length and film. It reads m_pfv directly without calling Recalculate.
   /// </summary>
   public double CalculateDesignDiameter()
   {
      return UIShared.FlowEngine.DiameterFromFlow(m_pfv.Pin, m_pfv.Pout, m_pfv.Temperature, m_pfv.Flow, L, th, m_pfv.gas);
   }

   /// <summary>
   /// Solves for the length that gives the stored flow with the current diameter and film. Like the
   /// diameter calculation, it uses the values last stored in m_pfv.
   /// </summary>
   public double CalculateDesignLength()
   {
      return UIShared.FlowEngine.LengthFromFlow(m_pfv.Pin, m_pfv.Pout, m_pfv.Temperature, m_pfv.Flow, D, th, m_pfv.gas);
   }
   /// <summary>
   /// Builds a multi-line summary. The first lines hold gas at temperature, then length x diameter
   /// x film, then outlet pressure and the out label. Pi, F and V follow on their own lines, each
   /// recalculating, plus segment descriptions for a compound column. An outlet of 0 shows as
   /// atmospheric and -PNTP as vacuum. Any exception is swallowed and the text built so far is
   /// returned.
   /// </summary>
   public string Report()
   {
      StringBuilder text = new StringBuilder();
      try
      {
         // Gas @ T L x Id x Th Po Po

         string poText = (Po == 0.0) ? u18N.ATMOSPHERIC_PRESSURE : (Po == -UIShared.FlowEngine.PNTP) ? u18N.VACUUM : Units.RawToFormat(Po, UnitsTypes.PSIA, true);
         text.AppendLine(string.Format("{1} @ {2}{0}{3} x {4} x {5}{0}{6} {7}",
            Environment.NewLine,
            GCLists.GasIds.Display(FlowEngine.UIWSGas(gas)),
            Units.RawToFormat(T, UnitsTypes.TEMPERATURE, true),
            Units.RawToFormat(L, UnitsTypes.LENGTH, true),
            Units.RawToFormat(D, UnitsTypes.IDIA, true),
            Units.RawToFormat(th, UnitsTypes.IDIA, true),
            poText,
            u18N.OUT));
         // Pi 
         text.AppendLine(Units.RawToFormat(Pi, UnitsTypes.PSIA, true));
         // F
         text.AppendLine(Units.RawToFormat(F, UnitsTypes.FLOW, true));
         // V
         text.AppendLine(Units.RawToFormat(V, UnitsTypes.VELOCITY, true));
         if (GCColumn.IsCompoundColumn(this.ColumnInfo))
         {
            text.AppendLine(this.gc.GCColumns.DescribeSegments(this.ColumnInfo));
         }
      }
      catch
      {
      }
      return text.ToString();
   }
}

}
