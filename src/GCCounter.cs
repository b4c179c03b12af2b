/*
 * Holds the counter configuration and counter enable settings as contract arrays, moving them
 * between this component and GC configuration or method contracts. Import and export assign array
 * references directly, so afterwards the component and the contract share the same arrays. Each
 * call does nothing when its target is null. Static helpers build the contract objects for
 * counters, thresholds and enable flags.
 */
using System;
using ContractType=Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{

public class GCCounter : GCComponent
{
   ContractType.CounterInfo[] m_config;

   ContractType.CounterEnable[] m_method;

   public GCCounter(int id, string name) : base(id, name)
   {

   }

   public ContractType.CounterInfo[] Configuration
   {
      get { return m_config; }
      set { m_config = value; }
   }

   public ContractType.CounterEnable[] Method
   {
      get { return m_method; }
      set { m_method = value; }
   }


   #region Import/Export

   public override void ExportToContract(ContractType.GC_Configuration config)
   {
      if ((config == null) || (config.Variable == null))
      {
         return;
      }
      // Overwrites the contract's counters even when m_config is null.
      config.Variable.Counter = m_config;
   }

   public override void ExportToContract(ContractType.Method method)
   {
      if (method == null)
      {
         return;
      }
      method.Counter = m_method;
   }

   public override void ImportFromContract(ContractType.GC_Configuration config)
   {
      if ((config == null) || (config.Variable == null))
      {
         return;
      }
      m_config = config.Variable.Counter;
   }

   public override void ImportFromContract(ContractType.Method method)
   {
      if (method != null)
      {
         // A null method leaves the previously imported enables in place.
         m_method = method.Counter;
      }
   }

   #endregion Import/Export

   public override string ToString()
   {
      // Appends the configured counter count, for example "3 Counters", or nothing when no
      // configuration was imported.
      return base.ToString() + " " + (m_config == null ? string.Empty : string.Format("{0} Counters", m_config.Length));
   }

   public override string ReportParameters()
   {
      // Counters contribute no text report.
      return null;
   }

   #region Physical Method Wizard Driver Item

   /// <summary>
   /// The thresholds become the Threshold array as passed; with none given, it is an empty array.
   /// </summary>
   public static ContractType.CounterInfo MakeCounterInfo(uint id, ContractType.CounterTypeID typeId, params ContractType.CounterThresholdInfo[] threshholds)
   {
      return new ContractType.CounterInfo()
      {
         ID = id,
         Type = typeId,
         Threshold = threshholds
      };
   }

   public static ContractType.CounterThresholdInfo MakeCounterThresholdInfo(ContractType.CounterActionID actionId, uint val)
   {
      return new ContractType.CounterThresholdInfo()
      {
         Action = actionId,
         Value = val
      };
   }
   public static ContractType.CounterEnable MakeCounterEnable(uint id, bool enabled)
   {
      return new ContractType.CounterEnable()
      {
         ID = id,
         Enabled = enabled
      };
   }

   #endregion Physical Method Wizard Driver Item
}

}
