using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.AgGCDB;
using GCModel = Agilent.Analytical.GC7890.GCModel;

namespace Agilent.Analytical.GC7890.GCModel
{
  /// <summary>
  /// Serializable, but both column arrays are marked NonSerialized, so a serialized copy carries
  /// neither configuration nor method; they must be restored through the import methods or the
  /// array properties.
  /// </summary>
  [Serializable]
  public class GCColumn : GCComponent
  {
    /// <summary>
    /// Number of column slots scanned by the per-slot loops (temperature limits, UpdateSources,
    /// audit trail, reports) and the upper index bound accepted by IsColumnDefined(int). It is a
    /// public static field that is not readonly, so a change here changes all of those loops at
    /// once.
    /// </summary>
    public static int MAX_GCCOLUMNS = 6;
    public static int MAX_LTMCOLUMNS = 4;

    /// <summary>
    /// Shared trace source; in this class only CheckConsistency writes to it, one Information event
    /// per mismatch it finds.
    /// </summary>
    public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);
    /// <summary>
    /// Per-slot column configuration; entry i here belongs with entry i of m_method, and
    /// getRTLPressure and setRTLPressure refuse to work when the two lengths differ.
    /// </summary>
    [NonSerialized]
    private GC_ColumnInfo[] m_config; // copies of config and method
    /// <summary>
    /// Per-slot method setpoints (flow mode, flow ramp, LTM temperature ramp), read by
    /// GetPneumatics, GetRamp and SetRamp with the same index as m_config.
    /// </summary>
    [NonSerialized]
    private ColumnMethod[] m_method;

    /// <summary>
    /// Both arrays stay null after construction, so the array properties read as empty until an
    /// import or assignment fills them.
    /// </summary>
    public GCColumn( int id, string name )
      : base( id, name )
    {
    }
    //******************************************************************
    // callback to support rtl method setpoints
    //******************************************************************
    public double getRTLPressure(string[] idParts, MethodGC method)
    {
      // Returns the inlet pressure used for retention time locking. Both arrays must be present
      // and equally long; otherwise 0 is returned, not double.MinValue.
      if ( m_config == null ||  m_method == null || (m_config.Length != m_method.Length) ) {
        return 0;
      }
      double result = double.MinValue;
      // The default range is every configured column, counted from 1. A second id part narrows it
      // to one column: idParts {"x","2"} gives firstColumn = lastColumn = 2, so only index 1 is
      // examined. An unparsable number falls back to 0, which fails the range check and returns 0.
      int firstColumn = 1;
      int lastColumn = m_config.Length;
      if ( idParts.Length > 1 )
      {
        int requestedColumn = Utility.TryParseDefault(idParts[1], 0);
        if ( (requestedColumn < firstColumn) || (requestedColumn > lastColumn) ) {
          return 0;
        } else {
          firstColumn = lastColumn = requestedColumn;
        }
      }
      // The loop stops at the first column that yields a value: result leaves double.MinValue
      // either through the break below or through a matched case of the switch. When no column
      // matches, double.MinValue is returned.
      for (int i = firstColumn-1; result == double.MinValue && i < lastColumn; i++)
      {
        // A capillary column with computable pneumatics reports its calculated inlet pressure; '*'
        // makes GetPneumatics take the fixed variable from the method setpoints. Otherwise,
        // including packed columns, the switch reads the pressure setpoint of the device the
        // column's inlet is connected to.
        if ( IsColumnDefined(i) )
        {
          Pneumatics pneumatics = GetPneumatics(i, 0, 0, '*');
          if ( pneumatics.Valid ) {
            result = pneumatics.Pin;
            break;
          }
        }
        // Maps the inlet connection to the method object that holds its pressure setpoint:
        // Inlet[0] or [1] for InletA or InletB, AuxPressure[n-1] for Aux n, and PCM[n-1] channel A
        // or B. Any other connection leaves result unchanged, so the loop moves on to the next
        // column.
        switch( m_config[i].InletConnection ) {
        case PneumaticConnectionEnum.InletA:
          result = method.Inlet[0].Setpoints.Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.InletB:
          result = method.Inlet[1].Setpoints.Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux1:
          result = method.AuxPressure[0].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux2:
          result = method.AuxPressure[1].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux3:
          result = method.AuxPressure[2].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux4:
          result = method.AuxPressure[3].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux5:
          result = method.AuxPressure[4].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux6:
          result = method.AuxPressure[5].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux7:
          result = method.AuxPressure[6].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux8:
          result = method.AuxPressure[7].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.Aux9:
          result = method.AuxPressure[8].Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.PCM1A:
          result = method.PCM[0].ChannelA.Setpoints.Pneumatics.InitialValue;
          break;
        case PneumaticConnectionEnum.PCM1B:
          result = method.PCM[0].ChannelB.Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.PCM2A:
          result = method.PCM[1].ChannelA.Setpoints.Pneumatics.InitialValue;
          break;
        case PneumaticConnectionEnum.PCM2B:
          result = method.PCM[1].ChannelB.Pressure.InitialValue;
          break;
        case PneumaticConnectionEnum.PCM3A:
          result = method.PCM[2].ChannelA.Setpoints.Pneumatics.InitialValue;
          break;
        case PneumaticConnectionEnum.PCM3B:
          result = method.PCM[2].ChannelB.Pressure.InitialValue;
          break;
        default:
          break;
        }
      }//for each column
      return result;
    }
    public void setRTLPressure(string[] idParts, MethodGC method, double rtlPressure)
    {
      // Writes an RTL pressure back, with the same array checks and column selection as
      // getRTLPressure; any rejected input returns silently. Only the first column that accepts
      // the value is changed.
      if ( m_config == null ||  m_method == null || (m_config.Length != m_method.Length) ) {
        return ;
      }
      int firstColumn = 1;
      int lastColumn = m_config.Length;
      if ( idParts.Length > 1 )
      {
        int requestedColumn = Utility.TryParseDefault(idParts[1], 0);
        if ( (requestedColumn < firstColumn) || (requestedColumn > lastColumn) ) {
          return ;
        } else {
          firstColumn = lastColumn = requestedColumn;
        }
      }
      bool valid = true;
      // Each pass either returns after updating one column or, for a connection with no pressure
      // setpoint here, continues with the next column.
      for (int i = firstColumn-1; i < lastColumn; i++)
      {
        // For a capillary column the requested pressure is fixed as Pin ('P'), the column's flow
        // ramp starts at the resulting flow, and the inlet source channel receives the whole
        // recalculated result; the method argument is not touched on this path.
        if ( IsColumnDefined(i) )
        {
          Pneumatics pneumatics = GetPneumatics(i, 0, rtlPressure, 'P');
          if ( pneumatics.Valid )
          {
            valid = true;
            m_method[i].Setpoints.Flow.InitialValue = pneumatics.Flow;
            PneumaticConnectionEnum connection = m_config[i].InletConnection;
            GCGasSource source = theGC.Source( connection );
            int channel = source.GetChannel( connection );
            source.UpdatePneumatics(pneumatics, channel);
            return;
          }
        }
        valid = true;
        // Packed columns, and capillary columns whose pneumatics cannot be computed, get the
        // pressure written straight into the method's setpoint for their inlet device; the cases
        // mirror those of getRTLPressure.
        switch( m_config[i].InletConnection ) {
        case PneumaticConnectionEnum.InletA:
          method.Inlet[0].Setpoints.Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.InletB:
          method.Inlet[1].Setpoints.Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux1:
          method.AuxPressure[0].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux2:
          method.AuxPressure[1].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux3:
          method.AuxPressure[2].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux4:
          method.AuxPressure[3].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux5:
          method.AuxPressure[4].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux6:
          method.AuxPressure[5].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux7:
          method.AuxPressure[6].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux8:
          method.AuxPressure[7].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.Aux9:
          method.AuxPressure[8].Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.PCM1A:
          method.PCM[0].ChannelA.Setpoints.Pneumatics.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.PCM1B:
          method.PCM[0].ChannelB.Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.PCM2A:
          method.PCM[1].ChannelA.Setpoints.Pneumatics.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.PCM2B:
          method.PCM[1].ChannelB.Pressure.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.PCM3A:
          method.PCM[2].ChannelA.Setpoints.Pneumatics.InitialValue = rtlPressure;
          break;
        case PneumaticConnectionEnum.PCM3B:
          method.PCM[2].ChannelB.Pressure.InitialValue = rtlPressure;
          break;
        default:
          // An unsupported connection clears valid, so the loop tries the next column instead of
          // returning.
          valid = false;
          break;
        }
        if (valid)
          return;
      }//for each column
    }
		//*************************************************************************
		public GC_ColumnInfo[] ColumnConfiguration
    {
      // Never returns null: an unset array reads as an empty one. Members that index m_config
      // directly do not go through this getter.
      get
      {
        return m_config == null ? new GC_ColumnInfo[0] : m_config;
      }
      set
      {
        // Stores the caller's array itself, so later edits made through either reference are seen
        // by both.
        m_config = value;
      }
		}
    public ColumnMethod[] ColumnMethod
    {
      get 
      {
        // Same empty-array rule as ColumnConfiguration, for the method setpoints.
        return m_method == null ? new ColumnMethod[0] : m_method;
      }
      set
      {
        m_method = value;
      }
    }
    public override string EditorControl
    {
      get
      {
        // Fully qualified type name of the editor control for this component.
        return "Agilent.Analytical.GC7890.GCModel.ColumnsEditor";
      }
    }
    public override void ExportToContract(GC_Configuration config)
    {
      // Hands the configuration array itself to the contract, so the contract and this object
      // share the same entries.
      config.Variable.Column =  m_config;
    }
    public override void ExportToContract(Method method)
    {
      // A missing method or GC section is ignored; otherwise the method array is shared with the
      // contract in the same way.
      if ( method == null || method.GC == null ) {
        return;
      }
      method.GC.Column = m_method;
    }
    public override void ImportFromContract(GC_Configuration config)
    {
      // Takes the contract's array as the live configuration, then fills every column maximum
      // temperature of exactly 0 with the oven maximum. Example: oven maximum 450 turns a
      // ColumnMaxTemp of 0 into 450, while a column with 325 keeps 325. A null or empty array
      // returns before the oven is queried.
      m_config = config.Variable.Column;
      if ( Utility.IsNullOrEmpty(m_config)) {
        return;
      }
      double gcMaxTemp = theGC.OvenMaxTemperature;
      for(int i = 0; i < m_config.Length; i++ ) {
        if ( m_config[i].ColumnMaxTemp == 0 ) {
          m_config[i].ColumnMaxTemp = gcMaxTemp;
        }
      }
    }
    public override void ImportFromContract(Method method)
    {
      // The method array is replaced only when both the method and its GC section exist; otherwise
      // the previous array stays.
      if ( method != null && method.GC != null ) {
        m_method = method.GC.Column;
      }
    }
    public bool IsColumnDefined( int columnIndex )
    {
      // The index must lie in 0..MAX_GCCOLUMNS-1 before m_config is read; the definition rule
      // itself is in the static overload below.
      return (columnIndex >= 0 && columnIndex < MAX_GCCOLUMNS) && IsColumnDefined(m_config[columnIndex]);
    }
    public static bool IsColumnDefined( GC_ColumnInfo info )
    {
      // A column counts as defined when its inlet is attached to something: an inlet of None or
      // AtmosphericPressure means the slot holds no column.
      return info.InletConnection != PneumaticConnectionEnum.AtmosphericPressure && info.InletConnection != PneumaticConnectionEnum.None;
    }

    public bool IsColumnCapillary( int columnIndex )
    {
      // Capillary means defined and with positive nominal length and diameter; everything else is
      // reported as packed and gets no calculated pneumatics.
      return IsColumnDefined(columnIndex) && IsDefinedColumnCapillary(columnIndex);
    }
    public bool IsDefinedColumnCapillary( int columnIndex )
    {
      // Unlike IsColumnCapillary, this checks neither the index range nor whether the column is
      // defined.
      return IsDefinedColumnCapillary(m_config[columnIndex]);
    }
    public IPBModelConfigurationComponentConfiguration[] IPBComponentConfiguration
    {
      get
      {
        // Builds one component entry per defined column, named by its zero-based slot (slot 0
        // gives "Column0"). ColumnDescription.SplitName divides the column name into the component
        // type and the part number.
        List<IPBModelConfigurationComponentConfiguration> components =
                  new List<IPBModelConfigurationComponentConfiguration>();
        for (int i = 0; i < m_config.Length; i++)
        {
          if (IsColumnDefined(i))
          {
            IPBModelConfigurationComponentConfiguration component =
                  new IPBModelConfigurationComponentConfiguration();
            component.name = "Column" + i;
            string type;
            string id;
            ColumnDescription.SplitName(m_config[i].Name, out type, out id);
            component.Type = type;
            IPBModelConfigurationComponentConfigurationPart part = new IPBModelConfigurationComponentConfigurationPart();
            part.type = "Column";
            part.Number = id;
            part.Description = "";
            component.Parts = new IPBModelConfigurationComponentConfigurationPart[1];
            component.Parts[0] = part;
            components.Add(component);
          }
        }

        return components.ToArray();
      }
    }
    public static bool IsDefinedColumnCapillary( GC_ColumnInfo info )
    {
      // Both nominal length and diameter must be positive; for example length 30 with diameter 0
      // is treated as packed.
      return info.NominalDiameter > 0 && info.NominalLength > 0;
    }
    public bool DoesFlowControl( int columnIndex, GCGasSource source, int channel )
    {
      // A capillary column answers true without asking the source; a packed column defers to
      // whether the source channel controls flow.
      if ( IsColumnCapillary(columnIndex) ) {
        return true;
      }
      return source.DoesFlowControl(channel);
    }

    public double MinimumColumnMaxTemp()
    {
      // Lowest maximum temperature among defined oven-heated columns, starting from the oven's
      // ultimate maximum. Example: ultimate 450 with oven columns rated 325 and 350 gives 325;
      // with no oven column 450 comes back unchanged. Columns on any other heater are left out.
      double gcMaxTemp = theGC.UltimateMaxOvenMaxTemperature();
      for(int columnId = 0; columnId < MAX_GCCOLUMNS; columnId++) {
        if ( IsColumnDefined(columnId) && m_config[columnId].HeaterID == ThermalZoneID.OVEN) {
          gcMaxTemp = Math.Min(gcMaxTemp, GCColumn.MaxTemp( m_config[columnId]));
        }
      }
      return gcMaxTemp;
    }
    public double MinimumColumnProgMaxTemp()
    {
      // Same scan using each column's programmed maximum, which falls back to the plain maximum
      // when there is neither a valid tag nor a specified programmed value.
      double gcMaxTemp = theGC.UltimateMaxOvenMaxTemperature();
      for(int columnId = 0; columnId < MAX_GCCOLUMNS; columnId++) {
        if ( IsColumnDefined(columnId) && m_config[columnId].HeaterID == ThermalZoneID.OVEN) {
          gcMaxTemp = Math.Min(gcMaxTemp, GCColumn.ProgMaxTemp( m_config[columnId]));
        }
      }
      return gcMaxTemp;
    }
    public double MaximumColumnMinTemp()
    {
      // Highest minimum temperature among defined oven columns, starting at the oven minimum.
      // Example: oven minimum -80 and one column without a specified minimum (default -60) gives
      // -60.
      double gcMinTemp = theGC.OvenMinTemperature;
      for(int columnId = 0; columnId < MAX_GCCOLUMNS; columnId++) {
        if ( IsColumnDefined(columnId) && m_config[columnId].HeaterID == ThermalZoneID.OVEN) {
          gcMinTemp = Math.Max(gcMinTemp, GCColumn.MinTemp( m_config[columnId]));
        }
      }
      return gcMinTemp;
    }

    private double HoldupVelocity( double value, GC_ColumnInfo info )
    {
      // Uses the column's effective length from FlowEngine.ColumnLength; GetPneumatics applies
      // this same call to turn a velocity into holdup and, for 'H', a holdup into velocity.
      return Pneumatics.HoldupVelocity( value, FlowEngine.ColumnLength( info ) );
    }

    public double GetColumnTemperature(int columnIndex, double atTime)
    {
      try
      {
        // A negative index means no column and gives 0. Columns heated by the Valve1 or Valve2
        // zones take their temperature from the method's LTM temperature ramp at atTime; every
        // other zone is asked from the GC. Any exception, such as a missing method entry, also
        // returns 0.
        if ( columnIndex < 0 )
          return 0d;

        GC_ColumnInfo info = m_config[columnIndex];
        switch( info.HeaterID )
        {
          case ThermalZoneID.Valve1:
          case ThermalZoneID.Valve2:
            return theGC.RampValueAt(m_method[columnIndex].LTM.Temperature, atTime );
          default:
            return theGC.HeaterTemperature( atTime, info.HeaterID );
        }
      }
      catch (Exception) {
        // null reference exceptions??
        return 0.0;
      }
    }
    public double ColumnOutletPressure(PneumaticConnectionEnum connection)
    {
      double pressure;
      try 
      {
        // Outlet pressure for a column whose outlet is not a gas source. MS gives the negated
        // FlowEngine.PNTP, atmosphere and detector outlets give the GC's configured outlet
        // pressure, and None, Splitter, SS1 and SS2 give 0.
        switch( connection )
        {
          case PneumaticConnectionEnum.MS:
            pressure = -Agilent.Analytical.UIShared.FlowEngine.PNTP;
            break;
          case PneumaticConnectionEnum.AtmosphericPressure:
          case PneumaticConnectionEnum.DetectorLeft:
          case PneumaticConnectionEnum.DetectorRight:
          case PneumaticConnectionEnum._AUX_DET:
          case PneumaticConnectionEnum.Detector:
            // Detectors vent to the atmosphere.
            pressure = m_theGC.OutletPressure;  
            break;
          case PneumaticConnectionEnum.None:
          case PneumaticConnectionEnum.Splitter:
          case PneumaticConnectionEnum.SS1:
          case PneumaticConnectionEnum.SS2:
            pressure = 0;
            break;
          case PneumaticConnectionEnum.InletA:
          case PneumaticConnectionEnum.InletB:
          case PneumaticConnectionEnum.Undefined:
          default:
            // Pressure sources and unlisted connections throw; the catch below shows the exception
            // text in a message box and returns 0, so the caller still receives a number.
            throw new InvalidOperationException("ColumnOutletPressure can't be used with a pressure source!");
        }
      }
      catch ( Exception ex )
      { 
        MessageBox.Show(ex.ToString());
        pressure = 0;
      }
      return pressure;
    }

    public Pneumatics GetPneumatics( int columnIndex, double atTime, double independentVariable, char whichVariable )
    {
      // Computes one column's pneumatics at atTime with one variable fixed: 'F' flow, 'P' inlet
      // pressure, 'V' velocity; any other character takes the variable from the method setpoints.
      // A column that is not capillary returns the new object at once, before this method marks
      // anything valid.
      Pneumatics pfv = new Pneumatics();
      try 
      {
        if ( !IsColumnCapillary( columnIndex ) ) {
          return pfv;
        }
        pfv.time = atTime;
        // The flow formulas below read pfv.Temperature, so it is set before anything else.
        pfv.Temperature = GetColumnTemperature( columnIndex, atTime );
      
        GC_ColumnInfo info = m_config[columnIndex];
        GCGasSource source = theGC.Source( info.InletConnection );
        int inChannel = source.GetChannel( info.InletConnection );
        GasID gas = source.Gas(inChannel);
        //if more flexible, this would be a loop.
        GCGasSource source2 = theGC.Source( info.OutletConnection );
        GasID gas2;
        if ( source2 == null ) {
          gas2 = gas;
          pfv.Pout = ColumnOutletPressure( info.OutletConnection );
        } else {
          // When the outlet is a source channel that feeds another column, this column's outlet
          // pressure is that column's computed inlet pressure, found by a recursive call;
          // otherwise it is the source's pressure at atTime. Example: column 1 ends at a channel
          // that also feeds column 2; if column 2 needs 15 at its inlet, column 1's Pout is 15.
          int inChannel2 = source2.GetChannel( info.OutletConnection );
          int column2Index = source2.GetConnectedColumn( source2.ConnectionId(inChannel2) );
          gas2 = source2.Gas(inChannel2);
          if ( column2Index >= 0 ) {
            Pneumatics p2fv = GetPneumatics(column2Index, atTime, 0, '*');
            pfv.Pout = p2fv.Pin;
          } else {
            pfv.Pout = source2.GetPressureAt(inChannel2, atTime);
          }
        }
        if ( whichVariable != 'F' && whichVariable != 'P' && whichVariable != 'V' ) {
          // set up independent variable from source when called by CalculateSetpoints
          ColumnMethodSetpoints setpoints = m_method[columnIndex].Setpoints;
          // Flow modes fix the flow at the flow ramp's value at atTime. Other modes fix the inlet
          // pressure; GetRamp is called with RampedPressure rather than None, so it does not read
          // the column's method mode again.
          if ( Utility.IsFlowControl(setpoints.Mode) ) {
            whichVariable = 'F';
            independentVariable = theGC.ValueAt( setpoints.Flow, atTime );
          } else {
            whichVariable = 'P';
            ColumnFlowModeEnum mode = ColumnFlowModeEnum.RampedPressure;
            independentVariable = theGC.ValueAt(GetRamp(columnIndex, ref mode), atTime);
          }
        }//called by CalculateSetpoints
        // A negative flow or velocity, or an inlet pressure below the outlet pressure, means the
        // gas moves backwards, so the outlet side's gas is used. Example: Pin 10 with Pout 12
        // selects gas2.
        switch( whichVariable )
        {
          case 'F':
            pfv.Flow = independentVariable;
            if ( pfv.Flow < 0 ) {
              gas = gas2;
            }
            break;
          case 'P':
            pfv.Pin = independentVariable;
            if ( pfv.Pin < pfv.Pout ) {
              gas = gas2;
            }
            break;
          case 'V':
            pfv.Velocity = independentVariable;
            if ( pfv.Velocity < 0 ) {
              gas = gas2;
            }
            break;
        }
        pfv.gas = FlowEngine.UIWSGas(gas);
        // The overload below fills the remaining fields from the fixed one.
        GetPneumatics( whichVariable, ref pfv, info );
        pfv.Valid = true;
      }
      catch ( NullReferenceException ) {
      }
      catch ( IndexOutOfRangeException ) {
      }
      // Null references and out-of-range indexes, such as a missing source, method entry or slot,
      // end the calculation early and return what was filled so far.
      return pfv;
    }
    public Pneumatics GetPneumatics( char whichVariable, ref Pneumatics PFV, GC_ColumnInfo info )
    {
      try
      {
        // Works in place on PFV, which must already hold Pout, Temperature, gas and the fixed
        // variable; the same object is also returned. Valid starts false and only a successful
        // branch sets it; for a single-piece column 'G' and unknown letters leave it false, while
        // the compound path marks any letter valid.
        PFV.Valid = false;
        GasID gid = FlowEngine.UIWSGas(PFV.gas);
        // A column with any extra segment of positive length is solved as a chain of pieces; a
        // plain column uses the single-tube FlowEngine formulas.
        if ( IsCompoundColumn(info) ) {
          CalculateCompoundColumn(whichVariable, ref PFV, info);
        } else {
          switch( whichVariable )
          {
            case 'G':
              break;
            case 'F':
              // 'F': the inlet pressure needed for the flow comes first, then velocity and holdup
              // from that pressure.
              PFV.Pin = FlowEngine.ColumnPressure( PFV.Flow, PFV.Pout, PFV.Temperature, info, gid );
              PFV.Velocity = FlowEngine.ColumnVelocity( PFV.Pin, PFV.Pout, PFV.Temperature, info, gid );
              PFV.Holdup = HoldupVelocity(PFV.Velocity, info );
              PFV.Valid = true;
              break;
            case 'P':
              // 'P': flow and velocity follow directly from the given inlet pressure.
              PFV.Flow = FlowEngine.ColumnFlow( PFV.Pin, PFV.Pout, PFV.Temperature, info, gid );
              PFV.Velocity = FlowEngine.ColumnVelocity( PFV.Pin, PFV.Pout, PFV.Temperature, info, gid );
              PFV.Holdup = HoldupVelocity(PFV.Velocity, info );
              PFV.Valid = true;
              break;
            case 'H':
            case 'V':
              // 'H' first turns holdup into velocity; both letters then solve the inlet pressure
              // for that velocity, the flow from that pressure, and holdup again from the velocity
              // so the two fields agree.
              if ( whichVariable == 'H' )
                PFV.Velocity = HoldupVelocity(PFV.Holdup, info );
              PFV.Pin = FlowEngine.PressureFromVelocity( PFV.Velocity, PFV.Pout, PFV.Temperature, info, gid );
              PFV.Flow = FlowEngine.ColumnFlow( PFV.Pin, PFV.Pout, PFV.Temperature, info, gid );
              PFV.Holdup = HoldupVelocity(PFV.Velocity, info );
              PFV.Valid = true;
              break;
            default:
              break;
          }
        }
      }
      catch ( NullReferenceException ) {
      }
      catch ( IndexOutOfRangeException ) {
      }
      return PFV;
    }
    private bool IsValidCopp(Pneumatics pfv, ColumnSegment segment, ref Agilent.Analytical.UIShared.FlowEngine.COPP copp)
    {
      // Fills one piece from a segment and reports whether it counts. Unlike IsValidSegment, a
      // piece also needs a positive diameter, so a segment with length but no diameter makes the
      // column compound yet adds no piece. Each piece takes the temperature of its own heater zone
      // at pfv.time, not the main column's temperature.
      if ( segment == null || segment.NominalLength <= 0 || segment.NominalDiameter <= 0)
        return false;
      copp.L = segment.NominalLength;
      copp.D = segment.NominalDiameter;
      copp.t = segment.FilmThickness;
      copp.T = theGC.HeaterTemperature(pfv.time, segment.HeaterID);
      copp.gas = pfv.gas;
      return true;
    }
    /// <summary>
    /// Builds the compound flow path in order: optional in-segment, then the main column, then
    /// optional out-segment and segment 2. mainIndex records the main column's position, so velocity
    /// and holdup describe the main column. For example, with only an in-segment present, copps
    /// holds [in, main] and mainIndex is 1.
    /// </summary>
    private void CalculateCompoundColumn(char whichVariable, ref Pneumatics PFV, GC_ColumnInfo info)
    {
      PFV.Valid = false;
      // Four slots cover the largest chain: in-segment, main column, out-segment and segment 2. A
      // rejected segment leaves its slot to be overwritten by the next piece, and Array.Resize
      // drops the unused tail. Example: main column plus Segment2 only gives pieceCount 2 with
      // mainIndex 0.
      Agilent.Analytical.UIShared.FlowEngine.COPP[] copps = new Agilent.Analytical.UIShared.FlowEngine.COPP[4];
      int pieceCount = 0;
      if ( IsValidCopp(PFV, info.InSegment, ref copps[pieceCount]) )
        ++pieceCount;

      int mainIndex = pieceCount;
      // The main piece uses FlowEngine's effective length and diameter and the temperature already
      // in PFV, which GetPneumatics read from the column's own heater.
      copps[pieceCount].L = FlowEngine.ColumnLength(info);
      copps[pieceCount].D = FlowEngine.ColumnDiameter(info);
      copps[pieceCount].t = info.FilmThickness;
      copps[pieceCount].T = PFV.Temperature;
      copps[pieceCount].gas = PFV.gas;
      ++pieceCount;

      if ( IsValidCopp(PFV, info.OutSegment, ref copps[pieceCount]) )
        ++pieceCount;

      if ( IsValidCopp(PFV, info.Segment2, ref copps[pieceCount]) )
        ++pieceCount;
 
      Array.Resize( ref copps, pieceCount );

      // Output arrays filled by the FlowEngine solvers; segmentVelocities is indexed like copps,
      // which is why mainIndex picks out the main column's velocity.
      double[] cardinalPressures = null;
      double[] segmentVelocities = null;
      double blockage = 0;

      switch( whichVariable )
      {
        case 'F':
          PFV.Pin = Agilent.Analytical.UIShared.FlowEngine.CompoundColumnPressure(PFV.Flow, PFV.Pout, PFV.gas, copps, ref cardinalPressures, ref segmentVelocities, ref blockage);
          PFV.Velocity = segmentVelocities[mainIndex];
          PFV.Holdup = HoldupVelocity(PFV.Velocity, info );
          break;
        case 'P':
          PFV.Flow = Agilent.Analytical.UIShared.FlowEngine.CompoundColumnFlow(PFV.Pin, PFV.Pout, PFV.gas, copps, ref cardinalPressures, ref segmentVelocities, ref blockage);
          PFV.Velocity = segmentVelocities[mainIndex];
          PFV.Holdup = HoldupVelocity(PFV.Velocity, info );
          break;
        case 'H':
        case 'V':
          // Velocity and holdup are the main column's, as for 'F' and 'P'. CompoundColumnHoldup
          // solves for the holdup of all pieces, so that total is scaled until the main piece's
          // velocity is the one asked for (no flow gives a NaN ratio, which stops the search).
          if ( whichVariable == 'H' )
            PFV.Velocity = HoldupVelocity(PFV.Holdup, info);
          PFV.Holdup = HoldupVelocity(PFV.Velocity, info);
          double totalHoldup = PFV.Holdup;
          // Worked pass: asking for 25 while the main piece comes out at 20 gives ratio 0.8, so
          // totalHoldup shrinks by that factor and the next pass yields a higher velocity. The
          // search ends when the ratio is within 1e-12 of 1, or after 100 passes.
          for ( int pass = 0; pass < 100; pass++ ) {
            PFV.Flow = Agilent.Analytical.UIShared.FlowEngine.CompoundColumnHoldup(totalHoldup, PFV.Pout, PFV.gas, copps, ref cardinalPressures, ref segmentVelocities);
            double ratio = segmentVelocities[mainIndex] / PFV.Velocity;
            if ( !(Math.Abs(ratio - 1) > 1e-12) )
              break;
            totalHoldup *= ratio;
          }
          // The first cardinal pressure is taken as the column's inlet pressure.
          PFV.Pin = cardinalPressures[0];
          break;
        case 'G': // nothing more to know
          break;
      }
      PFV.Valid = true;
    }
    public static bool IsValidSegment(ColumnSegment segment)
    {
      // A segment counts when it exists and has positive length; its diameter is not checked here.
      return segment != null && segment.NominalLength > 0;
    }
    public static bool IsCompoundColumn(GC_ColumnInfo info)
    {
      // True when any of the three extra segments counts; a null column info is treated as a
      // simple column.
      if ( info == null ) {
        return false;
      }
      return IsValidSegment(info.InSegment) || IsValidSegment(info.OutSegment) || IsValidSegment(info.Segment2);
    }
    public RampControl GetRamp( int columnIndex, ref ColumnFlowModeEnum mode )
    {
      // Finds the ramp that drives the column and hands the chosen mode back through the ref
      // argument. A mode of None is replaced by the method's setpoint mode when the column is
      // defined.
      RampControl ramp = null;
      if ( mode == ColumnFlowModeEnum.None && IsColumnDefined( columnIndex ) )
      {
        mode = m_method[columnIndex].Setpoints.Mode;
      }
      // Packed or undefined columns, and capillary columns in a pressure mode, use the inlet
      // source's ramp; a mode still None becomes ConstantPressure before the source is asked. Null
      // comes back when the column is undefined or its inlet has no source.
      if ( !IsColumnCapillary( columnIndex ) || !Utility.IsFlowControl( mode ) )
      {
        if ( mode == ColumnFlowModeEnum.None )
        {
          mode = ColumnFlowModeEnum.ConstantPressure;
        }
        if ( !IsColumnDefined( columnIndex ) ) {
          return null;
        }
        GCGasSource source = theGC.Source( m_config[columnIndex].InletConnection );
        if ( source == null ) {
          return null;
        }
        int channel = source.GetChannel( m_config[columnIndex].InletConnection );
        ramp = source.GetRamp( channel, ref mode );
      }
      else // flow mode and capillary column
      {
        // A capillary column in a flow mode keeps its own flow ramp in the method.
        ramp = m_method[columnIndex].Setpoints.Flow;
      }
      // From here on the result is never null; only the two early returns above give null.
      if ( ramp == null )
        ramp = new RampControl();
      return ramp;
    }
    public RampControl GetRamp( int columnIndex, GCGasSource source, int channel, ref ColumnFlowModeEnum mode )
    {
      // Variant for a known source channel; without a source it falls back to the overload above.
      // An undefined column takes its mode from the source and, in flow modes, a new ramp built
      // from the source's delivered flow and the channel's on/off state.
      if ( source == null ) {
        return GetRamp(columnIndex, ref mode);
      }
      RampControl ramp = null;
      bool isDefined = IsColumnDefined(columnIndex);
      if ( mode == ColumnFlowModeEnum.None )
      {
        if ( isDefined ) {
          mode = m_method[columnIndex].Setpoints.Mode;
        } else {
          mode = source.GetControlMode(channel);
        }
      }
      if ( Utility.IsFlowControl( mode ) )
      {
        if ( isDefined )
        {
          ramp = m_method[columnIndex].Setpoints.Flow;
        }
        else
        {
          ramp = new RampControl();
          ramp.InitialValue = source.DeliveredFlow;
          ramp.State = source.GetState(channel);
        }
      }
      else
      {
        ramp = source.GetRamp( channel, ref mode );
      }
      return ramp;
    }
    internal void SetRamp( RampControl ramp, int columnIndex, ColumnFlowModeEnum mode )
    {
      // Resolves the inlet source and channel for the column and delegates; a column without a
      // source is left unchanged.
      GCGasSource source = theGC.Source( m_config[columnIndex].InletConnection );
      if ( source == null ) {
        return;
      }
      int channel = source.GetChannel( m_config[columnIndex].InletConnection );
      SetRamp( ramp, columnIndex, source, channel, mode );
    }
    public void SetRamp( RampControl ramp, int columnIndex, GCGasSource source, int channel, ColumnFlowModeEnum mode )
    {
      // Pressure modes write the ramp to the source and, for a defined column, record the mode in
      // the method. Flow modes keep the ramp in the method and adjust the source instead.
      bool isDefined = IsColumnDefined(columnIndex);
      if ( !Utility.IsFlowControl(mode) ) // change pressure protocol
      {
        source.SetRamp( ramp, channel, mode );
        if ( isDefined ) {
          m_method[columnIndex].Setpoints.Mode = mode;
        }
      }
      else // flow for real!!!
      {
        if ( source.DoesFlowControl(channel) )
        { // sits at the column inlet
          source.DeliveredFlow = ramp.InitialValue;
        }
        else
        { // sits at the injector port, swap modes if columns don't have external sensors to passivly compute flow
          source.SetControlMode( channel, IsColumnCapillary(columnIndex) ? ColumnFlowModeEnum.ConstantPressure : ColumnFlowModeEnum.ConstantFlow);
        }
        if ( isDefined )
        {
          // A ramp without an on/off state takes over the method's current state before it
          // replaces the stored ramp, so the column's state is kept.
          if ( ramp.State == OnOffState.None ) {
            ramp.State = m_method[columnIndex].Setpoints.Flow.State;
          }
          m_method[columnIndex].Setpoints.Flow = ramp;
          m_method[columnIndex].Setpoints.Mode = mode;
        }
      }
      if ( ramp.State != OnOffState.None ) { // don't accidentally turn off gas
        if ( isDefined ) {
          m_method[columnIndex].Setpoints.Flow.State = ramp.State;
        }
        source.SetState(channel, ramp.State);
      }
      // The column's pneumatics are then recomputed from the updated setpoints and pushed to the
      // source channel, unless they cannot be calculated, as for a packed column or missing data.
      Pneumatics pneumatics = GetPneumatics( columnIndex, 0, 0, '*' );
      if ( !pneumatics.Valid ) {
        return;
      }
      source.UpdatePneumatics( pneumatics, channel );
    }
    public void UpdateSources()
    {
      // Recomputes every capillary column from its method setpoints and pushes the result to its
      // inlet source channel; columns without a source or with an invalid result are skipped.
      for(int columnIndex = 0; columnIndex < MAX_GCCOLUMNS; columnIndex++ ) {
        if ( !IsColumnCapillary(columnIndex) ) {
          continue;
        }
        GCGasSource source = theGC.Source(m_config[columnIndex].InletConnection);
        if ( source == null ) {
          continue;
        }
        int channel = source.GetChannel( m_config[columnIndex].InletConnection);
        Pneumatics pfv = GetPneumatics( columnIndex, 0, 0, '*' );
        if ( !pfv.Valid ) {
          continue;
        }
        source.UpdatePneumatics( pfv, channel );
      }
    }
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      // Appends one line per configured slot, numbered from 1, as length x diameter x film: values
      // 30, 250 and 0.25 in slot 0 give "\n col# 1:    30x250x0.25".
      if ( m_config != null ) {
        for(int i = 0; i < m_config.Length; ++i ) {
          sb.AppendFormat("\n col# {3}:    {0}x{1}x{2}", m_config[i].NominalLength, m_config[i].NominalDiameter, 
                          m_config[i].FilmThickness, i+1);
        }
      }
      return base.ToString() + sb.ToString();
    }

    public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
    {
      // Only an object whose runtime type is exactly GCColumn is compared column by column; any
      // other type, a subclass included, goes to the base comparison.
      if (other.GetType() != typeof(GCColumn))
      {
        return base.GetAuditTrail(other);
      }
      GCColumn baseline = other as GCColumn;
      List<AuditTrailEntryType> result = new List<AuditTrailEntryType>();
      // Every slot up to MAX_GCCOLUMNS is compared, so both configuration arrays must be at least
      // that long.
      for (int i = 0; i < GCColumn.MAX_GCCOLUMNS; ++i)
      {
        result.AddRange(CompareColumns(i, baseline));
      }
      return result;
    }

    public override GCModel.Reporting.SectionType ReportParametersX()
    {
      GCModel.Reporting.SectionType parameters = new GCModel.Reporting.SectionType();
      List<GCModel.Reporting.SectionType> columns = new List<GCModel.Reporting.SectionType>();
      // Collects a section per defined column, up to the smaller of MAX_GCCOLUMNS and the array
      // length; null is returned rather than an empty section when no column is defined.
      for (int i = 0; i < GCColumn.MAX_GCCOLUMNS && i < m_config.Length; ++i)
      {
        SectionType column = ReportColumnParametersX(i);
        if (column != null)
        {
          columns.Add(column);
        }
      }
      if (columns.Count > 0)
      {
        parameters.ID = "COLUMN";
        parameters.Name = u18N.COLUMN;
        parameters.Section = columns.ToArray();
        return parameters;
      }
      return null;
    }

    private IEnumerable<AuditTrailEntryType> CompareColumns(int column, GCColumn other)
    {
      List<AuditTrailEntryType> result = new List<AuditTrailEntryType>();
      GC_ColumnInfo info = this.m_config[column];
      GC_ColumnInfo otherInfo = other.m_config[column];
      string columnName =  string.Format("{0} #{1}", u18N.COLUMN, (column + 1));
      // Undefined on both sides gives no entries; defined only on the other side gives one Added
      // entry with the other side's description; defined only here gives one Deleted entry.
      // Details, connections, segments and setpoints are compared only when both sides define the
      // column.
      if (!GCColumn.IsColumnDefined(info) && !GCColumn.IsColumnDefined(otherInfo))
      {
        return result;
      }
      else if (!GCColumn.IsColumnDefined(info) && GCColumn.IsColumnDefined(otherInfo))
      {
        string otherDescription = other.ReportColumnParametersX(column).ToSingleLineFormattedString();
        result.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, u18N.COLUMN, otherDescription)));
        return result;
      }
      else if (GCColumn.IsColumnDefined(info) && !GCColumn.IsColumnDefined(otherInfo))
      {
        result.Add( new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, columnName) ) );
        return result;
      }
      result.AddRange(CompareColumnInfo(column, info, otherInfo, other.theGC));
      result.AddRange(CompareColumnConnections(column, info, otherInfo, other.theGC));
      result.AddRange(CompareSegments(column, info, otherInfo, other.theGC));
      // setpoints
      ColumnFlowModeEnum mode = ColumnFlowModeEnum.None;
      ColumnFlowModeEnum otherMode = ColumnFlowModeEnum.None;
      // Each side resolves its own ramp and mode; the setpoint comparisons run only when both
      // ramps exist.
      RampControl ramp = GetRamp( column, ref mode );
      RampControl otherRamp = other.GetRamp(column, ref otherMode );
      if (ramp != null && otherRamp != null)
      {
        // Calculated temperature, pressure, flow and holdup are compared only when both columns
        // are capillary and both calculations succeed. Holdup is length / (0.6 * velocity), or 0
        // for a velocity of 0 or less; for example length 30 with velocity 25 gives 2.
        if ( GCColumn.IsDefinedColumnCapillary(info) && GCColumn.IsDefinedColumnCapillary(otherInfo) )
        {
          Pneumatics pfv = this.GetPneumatics(column, 0, 0, '*');
          Pneumatics otherPfv = other.GetPneumatics(column, 0, 0, '*');
          if (pfv.Valid && otherPfv.Valid)
          {
            GasChromatograph.ListAccumulate<AuditTrailEntryType>(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.INITIAL, pfv.Temperature, otherPfv.Temperature,  UnitsTypes.Temperature) );
            GasChromatograph.ListAccumulate<AuditTrailEntryType>(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.PRESSURE, pfv.Pin, otherPfv.Pin,  UnitsTypes.Pressure) );
            GasChromatograph.ListAccumulate<AuditTrailEntryType>(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.FLOW, pfv.Flow, otherPfv.Flow,  UnitsTypes.Flow) );
            GasChromatograph.ListAccumulate<AuditTrailEntryType>(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.HOLDUPTIME,
                                                  pfv.Velocity <= 0 ? 0 : (this.m_config[column].NominalLength) / (0.6 * pfv.Velocity),
                                                  otherPfv.Velocity <= 0 ? 0 : (other.m_config[column].NominalLength) / (0.6 * otherPfv.Velocity),  UnitsTypes.Time) );
          }
        }
        result.AddRange(ComparePneumaticRamps(columnName, mode, ramp, otherMode, otherRamp));
        // LTM modules are looked up by column slot on each instrument: present only on the other
        // side gives Added, only here gives Deleted, and present on both compares their
        // parameters.
        GCLtm ltm = this.theGC.LtmAt(column);
        GCLtm otherLtm = other.theGC.LtmAt(column);
        if (ltm == null && otherLtm != null)
        {
          result.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, columnName + " " + u18N.LTM, string.Empty)));
        }
        if (ltm != null && otherLtm == null)
        {
          result.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, columnName + " " + u18N.LTM)));
        }
        if (ltm != null && otherLtm != null)
        {
          result.AddRange(ltm.CompareLtm(columnName, otherLtm));
        }
      }
      return result;
    }
    
    private SectionType ReportColumnParametersX(int columnNumber)
    {
      // Builds the report section of one slot, or null when the slot is undefined. IDs count from
      // 1: slot 0 gives "COLUMN1".
      if (!GCColumn.IsColumnDefined(this.m_config[columnNumber]))
      {
        return null;
      }
      SectionType columnParameters = new SectionType();
      columnParameters.ID = "COLUMN" + (columnNumber + 1).ToString();
      columnParameters.Name = string.Format("{0} #{1}", u18N.COLUMN, columnNumber + 1);

      List<ParameterType> columnSettings = new List<ParameterType>();
      columnSettings.AddRange(this.FormatColumnX(m_config[columnNumber]));
      columnSettings.AddRange(GCColumn.FormatConnectionsX(m_config[columnNumber], this.theGC));
      ColumnFlowModeEnum mode = ColumnFlowModeEnum.None;
      RampControl ramp = GetRamp(columnNumber, ref mode);
      // Without a ramp the section holds only the column and connection parameters; with one it
      // adds calculated values for capillary columns, the pneumatic ramp section and, when the
      // slot has an LTM, that module's section.
      if (ramp != null)
      {
        if (GCColumn.IsDefinedColumnCapillary(m_config[columnNumber]))
        {
          Pneumatics pfv = GetPneumatics(columnNumber, 0, 0, '*');
          if (pfv.Valid)
          {
            columnSettings.Add(new ParameterType("INITIAL", UnitsTypes.Temperature, pfv.Temperature));
            columnSettings.Add(new ParameterType("PRESSURE", UnitsTypes.Pressure, pfv.Pin));
            columnSettings.Add(new ParameterType("FLOW", UnitsTypes.Flow, pfv.Flow));
            columnSettings.Add(new ParameterType("VELOCITY", UnitsTypes.Velocity, pfv.Velocity));
            // Same holdup formula as in the audit trail.
            columnSettings.Add(new ParameterType("HOLDUPTIME", UnitsTypes.Time, pfv.Velocity <= 0 
                                                                      ? 0 : m_config[columnNumber].NominalLength
                                                                        / (0.6 * pfv.Velocity)));
          }
        }
        List<SectionType> ramps = new List<SectionType>();
        ramps.Add(SectionType.MakePneumaticSection(mode, ramp));
        if (this.theGC.LtmAt(columnNumber) != null)
        {
          SectionType ltmSection = theGC.LtmAt(columnNumber).ReportLtmParametersX();
          if (ltmSection != null)
          {
            ramps.Add(ltmSection);
          }
        }
        columnParameters.Section = ramps.ToArray();
      }
      columnParameters.Parameter = columnSettings.ToArray();
      return columnParameters;
    }

    public override string ReportParameters()
    {
      StringBuilder sb = new StringBuilder();
      // Text form of the same report: a blank line between columns, a "<column> #n" header, the
      // description, the connections, then calculated values and ramp text. A column without a
      // ramp stops after its connections.
      for(int i = 0; i < MAX_GCCOLUMNS && i < m_config.Length; i++ ) {
        if (!IsColumnDefined( m_config[i] ) ) {
          continue;
        }
        if ( sb.Length > 0 ) {
          sb.AppendLine();
        }
        sb.AppendLine( string.Format("{0} #{1}", u18N.COLUMN, i+1 ) );
        GasChromatograph.SBAccumulate( sb, FormatColumn( m_config[i], true, true ) );
        sb.AppendLine( FormatConnections( m_config[i], theGC ) ).AppendLine();
        ColumnFlowModeEnum mode = ColumnFlowModeEnum.None;
        RampControl ramp = GetRamp( i, ref mode );
        if ( ramp == null ) {
          continue;
        }
        if ( IsDefinedColumnCapillary( m_config[i] ) )
        {
          Pneumatics pfv = GetPneumatics( i, 0, 0, '*' );
          if ( pfv.Valid )
          {
            sb.AppendLine( Format_One_ParamEx( u18N.INITIAL, pfv.Temperature, UnitsTypes.Temperature, true ) );
            sb.AppendLine( Format_One_ParamEx( u18N.PRESSURE, pfv.Pin, UnitsTypes.Pressure, true ) );
            sb.AppendLine( Format_One_ParamEx( u18N.FLOW, pfv.Flow, UnitsTypes.Flow, true ) ); 
            sb.AppendLine( Format_One_ParamEx( u18N.VELOCITY, pfv.Velocity, UnitsTypes.Velocity, true ) );
            sb.AppendLine( Format_One_ParamEx( u18N.HOLDUPTIME, pfv.Velocity <= 0 ? 0 : (m_config[i].NominalLength) / (0.6 * pfv.Velocity),
                                    UnitsTypes.Time, true ) );
          }
        }
        string value = fmtPneumaticRamp(mode, ramp);
        if ( !String.IsNullOrEmpty(value) ) {
          sb.AppendLine(value);
        }
        if ( theGC.LtmAt(i) != null ) {
          sb.AppendLine().AppendLine(theGC.LtmAt(i).ReportLtmParameters());
        }
      }
      return sb.ToString();
    }

    public override string GCConfigurationParameters()
    {
      // Columns contribute no text to the configuration parameters.
      return string.Empty;
    }

    private static string FixStringField( string s )
    {
      // Null and empty both become an empty string and other text is trimmed, so whitespace-only
      // values compare equal to empty ones.
      return (String.IsNullOrEmpty(s)) ? string.Empty : s.Trim();
    }

    public static string FormatOutlet( PneumaticConnectionEnum outlet )
    {
      // An atmospheric outlet is displayed the same as no connection.
      if ( outlet == PneumaticConnectionEnum.AtmosphericPressure ) outlet = PneumaticConnectionEnum.None;
      return GCModel.GCLists.ConnectionIds.Display(outlet);
    }
    public string FormatConnections( int columnId )
    {
      // Uses this slot's configuration and this instrument.
      return FormatConnections( m_config[columnId], m_theGC );
    }
    public static string FormatConnections( GC_ColumnInfo info, GasChromatograph gc )
    {
      // Builds "IN: source" (only when the inlet is a source) and "OUT: outlet", followed by the
      // GC outlet pressure for an atmospheric outlet or the detector type when one is attached.
      // Any exception is swallowed and the text built so far is returned.
      StringBuilder result = new StringBuilder();

      try
      {
        GCGasSource source = gc.Source( info.InletConnection );
        if ( source != null ) {
          result.AppendLine( string.Format("{0}: {1}",  u18N.IN, source.Description( source.GetChannel( info.InletConnection ) ) ) );
        }
        result.AppendFormat("{0}: {1}",  u18N.OUT, FormatOutlet(info.OutletConnection) );
        if ( info.OutletConnection == PneumaticConnectionEnum.AtmosphericPressure ) {
          result.AppendFormat(" (@ {0})", Units.RawToFormat( gc.OutletPressure, UnitsTypes.Pressure, true ) );
        } else {
          DeviceTypeID did = gc.DetectorTypeId( info.OutletConnection );
          if ( did != DeviceTypeID.NONE ) {
            result.AppendFormat(" {0}", GCModel.GCLists.DeviceTypeIds.Display( did ) );
          }
        }
      }
      catch ( Exception )
      {
      }

      return result.ToString();
    }
    public string FormatColumn( int columnIndex )
    {
      // The convenience overloads show the main heater and leave out calibration.
      return FormatColumn( m_config[columnIndex], true, false );
    }
    public string FormatColumn( GC_ColumnInfo info )
    {
      return FormatColumn( info, true, false );
    }
    public string FormatColumn( GC_ColumnInfo info, bool showMainHeater )
    {
      return FormatColumn(info, showMainHeater, false);
    }
    private IEnumerable<ParameterType> FormatColumnX(GC_ColumnInfo info)
    {
      // Structured column description: an INFO item combining name and serial, an optional
      // DESCRIPTION, a DIMENSIONS item made of temperature range plus geometry or the packed text,
      // segment items for capillary columns, and the lock state when specified.
      List<ParameterType> result = new List<ParameterType>();
      if (info == null)
        return result;
      ParameterType item = new ParameterType();
      item.ID = "INFO";
      item.Value = string.Empty;
      // Name and serial combine as name only, serial only, or "name: serial"; for example name "A"
      // with serial "123" gives "A: 123".
      string sn = FixStringField(info.SerialNumber);
      item.Name = FixStringField(info.Name);
      if (item.Name.Length == 0)
      {
        item.Name = sn;
      }
      else if (sn.Length > 0)
      {
        item.Name += ": " + sn;
      }
      result.Add(item);
      string type = FixStringField(info.Type);
      if (type.Length > 0)
      {
        item = new ParameterType();
        item.ID = "DESCRIPTION";
        item.Name = type;
        item.Value = string.Empty;
        result.Add(item);
      }

      StringBuilder geometry = new StringBuilder();
      // TemperatureRange ends with ": ", so the three formatted sizes, or the packed text, follow
      // it directly.
      geometry.AppendFormat(this.TemperatureRange(info));

      item = new ParameterType();
      item.ID = "DIMENSIONS";
      item.Value = string.Empty;
      if (GCColumn.IsDefinedColumnCapillary(info))
      {
        geometry.AppendFormat("{0} x {1} x {2}",
          Units.RawToFormat(info.NominalLength, UnitsTypes.Length, true),
          Units.RawToFormat(info.NominalDiameter, UnitsTypes.MicroLength, true),
          Units.RawToFormat(info.FilmThickness, UnitsTypes.MicroLength, true));
        item.Name = geometry.ToString();
        result.Add(item);
        result.AddRange(DescribeSegmentsX(info));
      }
      else
      {
        geometry.Append(u18N.PACKED);
        item.Name = geometry.ToString();
        result.Add(item);
      }

      // ReportColumnLockedInfo gives null when the column has no lock state.
      GasChromatograph.ListAccumulate(result, ReportColumnLockedInfo(info));

      return result;
    }
    private IEnumerable<AuditTrailEntryType> CompareColumnInfo(int columnNumber, GC_ColumnInfo a, GC_ColumnInfo b, GasChromatograph otherGC)
    {
      // A column counts as locked only when both Locked and LockedSpecified are set. Text fields
      // are trimmed before comparison so null and blank values match.
      string columnName = string.Format("{0} #{1}", u18N.COLUMN, columnNumber + 1);
      List<AuditTrailEntryType> result = new List<AuditTrailEntryType>();
      bool aLocked = a.Locked && a.LockedSpecified;
      bool bLocked = b.Locked && b.LockedSpecified;
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareBoolSetpoints(string.Format("{0}: {1}:", columnName, u18N.COLUMN_LOCKED), aLocked, bLocked) );
      string aSerialNumber;
      string bSerialNumber;
      string aName;
      string bName;
      aSerialNumber = FixStringField( a.SerialNumber );
      bSerialNumber = FixStringField( b.SerialNumber );
      aName = FixStringField( a.Name );
      bName = FixStringField( b.Name );
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(columnName + " " +  u18N.NAME, aName, bName));
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(columnName + " " +  u18N.SERIAL_NUMBER, aSerialNumber, bSerialNumber));
      string aType = FixStringField( a.Type );
      string bType = FixStringField( b.Type );
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpointsTrim(columnName + " " +  u18N.DESCRIPTION, aType, bType));
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.MAX_TEMPERATURE, a.ColumnMaxTemp, b.ColumnMaxTemp,  UnitsTypes.Temperature));
      string oldType;
      string newType;
      // A change between packed and capillary is reported as one type change showing the capillary
      // dimensions; when both are capillary, each dimension and the calibration text are compared
      // instead. Two packed columns compare no dimensions.
      if (!GCColumn.IsDefinedColumnCapillary(a) && GCColumn.IsDefinedColumnCapillary(b))
      {
        oldType = u18N.PACKED;
        newType = new StringBuilder(u18N.CAPILLARY).AppendFormat(" {0} x {1} x {2}",
          Units.RawToFormat(b.NominalLength, UnitsTypes.Length, true),
          Units.RawToFormat(b.NominalDiameter, UnitsTypes.MicroLength, true),
          Units.RawToFormat(b.FilmThickness, UnitsTypes.MicroLength, true)).ToString();
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(columnName + " " +  u18N.TYPE, oldType, newType));
      }
      else if (GCColumn.IsDefinedColumnCapillary(a) && !GCColumn.IsDefinedColumnCapillary(b) )
      {
        newType = u18N.PACKED;
        oldType = new StringBuilder(u18N.CAPILLARY).AppendFormat(" {0} x {1} x {2}",
          Units.RawToFormat(a.NominalLength, UnitsTypes.Length, true),
          Units.RawToFormat(a.NominalDiameter, UnitsTypes.MicroLength, true),
          Units.RawToFormat(a.FilmThickness, UnitsTypes.MicroLength, true)).ToString();
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(columnName + " " +  u18N.TYPE, oldType, newType));
      }
      else if (GCColumn.IsDefinedColumnCapillary(a) && GCColumn.IsDefinedColumnCapillary(b))
      {
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.LENGTH, a.NominalLength, b.NominalLength, UnitsTypes.Length));
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.DIAMETER, a.NominalDiameter, b.NominalDiameter, UnitsTypes.MicroLength));
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareDoubleSetpoints(columnName + " " +  u18N.FILM_THICKNESS, a.FilmThickness, b.FilmThickness, UnitsTypes.MicroLength));
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(columnName + " " +  u18N.CALIBRATED, this.CalibrationInfo(a), this.CalibrationInfo(b)));
      }
      return result;
    }
    internal static ParameterType ReportColumnLockedInfo(GC_ColumnInfo info)
    {
      // Returns null when the column has no lock state, so no lock item is produced.
      if (info.LockedSpecified)
        return new ParameterType("COLUMN_LOCKED", string.Empty, info.Locked ? u18N.LOCKED : u18N.UNLOCKED);
      else
        return null;
    }

    public string FormatColumn( GC_ColumnInfo info, bool showMainHeater, bool includeCalibration )
    {
      // Text description: an optional locked line, "name: serial" with a missing serial shown as
      // not inventoried, the type, the temperature range, then capillary geometry with an optional
      // calibration line and segments, or the packed text.
      if ( info == null ) {
        return string.Empty;
      }
      StringBuilder result = new StringBuilder();
      if ( info.LockedSpecified && info.Locked == true ) {
        result.AppendLine( u18N.LOCKED );
      }
      result.Append( FixStringField( info.Name ) );
      string sn = FixStringField( info.SerialNumber );
      if ( sn.Length <= 0 ) {
        sn = u18N.COLUMN_NOT_INVENTORIED;
      }
      // After the substitution above sn is empty only when the not-inventoried text itself is
      // empty.
      if ( sn.Length > 0 )
      {
        if ( result.Length > 0 ) {
          result.Append( ": " );
        }
        result.Append( sn );
      }
      if ( result.Length > 0 ) {
        result.AppendLine();
      }
      string type = FixStringField( info.Type );
      if ( type.Length > 0 ) {
        result.AppendLine( type );
      }
      result.AppendFormat(TemperatureRange(info));
      if ( IsDefinedColumnCapillary(info) )
      {
        result.AppendFormat("{0} x {1} x {2}",
                  Units.RawToFormat( info.NominalLength, UnitsTypes.Length, true ), 
                          Units.RawToFormat( info.NominalDiameter, UnitsTypes.MicroLength, true ), 
                          Units.RawToFormat( info.FilmThickness, UnitsTypes.MicroLength, true ) );
        if (includeCalibration)
        {
          string cal = SummarizeCalibration(info);
          if (!String.IsNullOrEmpty(cal)) {
            // Only the first line of the calibration summary, its length x diameter part, is
            // shown.
            result.AppendLine().AppendFormat("  ({0}: {1})", u18N.CALIBRATED, cal.Split(new char[] {'\r', '\n'})[0]);
          }
        }
        result.Append(DescribeSegments(info, showMainHeater));
      }
      else
      {
        result.Append(u18N.PACKED );
      }
      return result.ToString();
    }
    public string TemperatureRange( GC_ColumnInfo info)
    {
      if ( info == null ) {
        return string.Empty;
      }
      StringBuilder sb = new StringBuilder();
      // Produces "min—max (progmax): " from the tag-aware limits below, each value formatted in
      // temperature display units.
      sb.AppendFormat("{0}{1}", Units.RawToFormat(MinTemp(info), UnitsTypes.Temperature, true), u18N.EMDASH);
      sb.Append(Units.RawToFormat(MaxTemp(info), UnitsTypes.Temperature, true));
      sb.AppendFormat(" ({0})", Units.RawToFormat(ProgMaxTemp(info), UnitsTypes.Temperature, true));
      sb.Append(": ");
      return sb.ToString();
    }
    public static bool ValidTag( GC_ColumnInfo info )
    {
      // A tag is used only when present and reported Valid; otherwise the column's own fields
      // apply.
      return info.Tag != null && info.Tag.Validity == WS7890.Client.TagValidity.Valid;
    }

    public static double ProgMaxTemp( GC_ColumnInfo info ) {
      if ( !ValidTag(info) ) {
        // A valid tag's programmed maximum wins; without one the specified ProgramMaxTemp is used,
        // else MaxTemp.
        return info.ProgramMaxTempSpecified ? info.ProgramMaxTemp : GCColumn.MaxTemp(info);
      }
      return info.Tag.Properties.ProgramMaxTemp;
    }
    public static double MaxTemp( GC_ColumnInfo info ) {
      // A valid tag's maximum wins over ColumnMaxTemp.
      if ( !ValidTag(info) ) {
        return info.ColumnMaxTemp;
      }
      return info.Tag.Properties.MaxTemp;
    }
    public static double MinTemp( GC_ColumnInfo info ) {
      if ( !ValidTag(info) ) {
        // Without a valid tag an unspecified minimum defaults to -60, the same default MakeColumn
        // uses.
        return info.ColumnMinTempSpecified ? info.ColumnMinTemp : -60;
      }
      return info.Tag.Properties.MinTemp;
    }
    public string SummarizeCalibration( int index )
    {
      return SummarizeCalibration(m_config[index]);
    }
    public string SummarizeCalibration( GC_ColumnInfo info )
    {
      // Empty for an atmospheric inlet or an uncalibrated or unknown calibration mode. Otherwise
      // three lines: effective length x diameter from FlowEngine, the calibration date in local
      // time, and the display text of the calibration mode.
      if ( info.InletConnection == PneumaticConnectionEnum.AtmosphericPressure || 
           info.CalibrationMode == CalibrationModeID.Uncalibrated || 
           info.CalibrationMode == CalibrationModeID.Unknown ) {
        return string.Empty;
      }
      double L = FlowEngine.ColumnLength( info );
      double D = FlowEngine.ColumnDiameter( info );
      return string.Format("{1} x {2}{0}{3}{0}{4}",
                Environment.NewLine, 
                Units.RawToFormat( L, UnitsTypes.Length, true ), 
                 Units.RawToFormat( D, UnitsTypes.MicroLength, true ),
                  info.CalibrationDateTime.ToLocalTime().ToLongDateString(),
                  new i18NEnum<CalibrationModeID>().Display(info.CalibrationMode));
    }
    public static bool IsPresent( GC_ColumnInfo info )
    {
      // A slot counts as present when any text field is set, when either connection differs from
      // AtmosphericPressure (so None also counts), or when it has capillary dimensions.
      return    !String.IsNullOrEmpty( info.Name ) ||
                !String.IsNullOrEmpty( info.SerialNumber ) ||
                !String.IsNullOrEmpty( info.Type) ||
                info.InletConnection != PneumaticConnectionEnum.AtmosphericPressure ||
                info.OutletConnection != PneumaticConnectionEnum.AtmosphericPressure ||
        (info.NominalDiameter > 0 && info.NominalLength > 0);
    }
    public override  GTreeNode<SignalSourceInfo> CreateSignalTree()
    {
      // Builds a node per slot that is defined or is an LTM column, numbered from 1 both in its
      // text ("#1") and in P3. Null is returned when no slot qualifies.
      List<GTreeNode<SignalSourceInfo>> columns = new List<GTreeNode<SignalSourceInfo>>();
      for(int i = 0; i < m_config.Length; i++)
      {
        GC_ColumnInfo cfg = m_config[i];
        if ( !IsColumnDefined(cfg) && !GCLtm.IsLTMColumn(cfg)) {
          continue;
        }
        List<GTreeNode<SignalSourceInfo>> items = new List<GTreeNode<SignalSourceInfo>>();
        items.Add(new GTreeNode<SignalSourceInfo>()
            {Text = GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.FlowPressureSensor), 
              Item = new SignalSourceInfo() { P0 = SignalSourceModuleID.Column, 
              P1 = SignalSourceSubSystemID.FlowPressureSensor,
              P2 = SignalSourceSignalID.TemperatureC, 
              P3 = (uint)(1 + i ) }});
        items.Add(new GTreeNode<SignalSourceInfo>()
            {Text = GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.ECM_Sensor) + " - " + GCLists.SignalIds.Display(SignalSourceSignalID.TemperatureC),
                        Item = new SignalSourceInfo() { P0 = SignalSourceModuleID.Column, 
              P1 = SignalSourceSubSystemID.ECM_Sensor,P2 = SignalSourceSignalID.TemperatureC, P3 = (uint)(1 + i ) }});
        items.Add(new GTreeNode<SignalSourceInfo>()
            {Text = GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.ECM_Sensor) + " - " + GCLists.SignalIds.Display(SignalSourceSignalID.Temperature),
                        Item = new SignalSourceInfo() { P0 = SignalSourceModuleID.Column, 
              P1 = SignalSourceSubSystemID.ECM_Sensor,P2 = SignalSourceSignalID.Temperature, P3 = (uint)(1 + i )}});
        // The plain heater sensor entry is used unless the slot is an LTM column and the OVEN
        // model check is false; that case gets the LTM heater subtree instead.
        if (!GCLtm.IsLTMColumn(cfg) || Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.OVEN))
        {
          items.Add(new GTreeNode<SignalSourceInfo>()
            { Text = GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.DeviceHeaterSensor), 
              Item = new SignalSourceInfo() { P0 = SignalSourceModuleID.Column, 
              P1 = SignalSourceSubSystemID.DeviceHeaterSensor,P2 = SignalSourceSignalID.TemperatureC, P3 = (uint)(1 + i )}});
        }
        else
        {
          items.Add(CreateLTMIIHeaterTree(string.Format("{0} ({1})",GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.DeviceHeaterSensor), 
                                                      u18N.LTM), SignalSourceModuleID.Column, (uint)(1 + i )));
        }

        columns.Add(new GTreeNode<SignalSourceInfo>() 
                      { 
                        Text = "#" + Convert.ToString( 1 + i ),  
                        Branches = items 
                      });
      }

      if (columns.Count != 0)
      {
        return new GTreeNode<SignalSourceInfo>() { Text = u18N.COLUMN, Branches = columns };
      }

      return null;
    }
    private GTreeNode<SignalSourceInfo> CreateLTMIIHeaterTree(string text, SignalSourceModuleID p0, uint p3)
    {
      // Subtree for an LTM heater: the temperature in both signal forms plus the T1 and T2
      // entries, mapped to LTMMinTemp and LTMMaxTemp.
      List<GTreeNode<SignalSourceInfo>> branches = new List<GTreeNode<SignalSourceInfo>>();
      branches.Add(new GTreeNode<SignalSourceInfo>()
          { Text = GCLists.SignalIds.Display(SignalSourceSignalID.TemperatureC),
              Item = new SignalSourceInfo() { P0 = p0, P1 = SignalSourceSubSystemID.DeviceHeaterSensor,
              P2 = SignalSourceSignalID.TemperatureC, P3 = p3}});
      branches.Add(new GTreeNode<SignalSourceInfo>()
          {Text = GCLists.SignalIds.Display(SignalSourceSignalID.Temperature),
              Item = new SignalSourceInfo() { P0 =p0, P1 = SignalSourceSubSystemID.DeviceHeaterSensor,
              P2 = SignalSourceSignalID.Temperature, P3 = p3}});
      branches.Add(new GTreeNode<SignalSourceInfo>()
          {Text = "T1",
                        Item = new SignalSourceInfo() { P0 = p0, P1 = SignalSourceSubSystemID.DeviceHeaterSensor,
              P2 = SignalSourceSignalID.LTMMinTemp, P3 = p3}});
      branches.Add(new GTreeNode<SignalSourceInfo>()
          { Text = "T2",
                        Item = new SignalSourceInfo() { P0 = p0, P1 = SignalSourceSubSystemID.DeviceHeaterSensor,
              P2 = SignalSourceSignalID.LTMMaxTemp, P3 = p3}});
      return new GTreeNode<SignalSourceInfo>() { Text = text, Branches = branches };
    }
    public void SetDriverItem( string[] idItems, double value )
    {
      int columnIndex;
      // idItems must have exactly three parts: the second a column number counted from 1 within
      // the configuration, the third starting with P, F or V in either case. Anything else returns
      // without change.
      if ( idItems.Length != 3 || !int.TryParse( idItems[1], out columnIndex ) || columnIndex < 1 || columnIndex > m_config.Length ) {
        return;
      }
      GC_ColumnInfo info = m_config[columnIndex-1];
      if ( info == null ) {
        return;
      }
      char whichVariable = Char.ToUpper( idItems[2][0] );
      switch( whichVariable )
      {
      case 'P':
      case 'F':
      case 'V':
        break;
      default:
        return;
      }
      columnIndex--; // make base 0.
      PneumaticConnectionEnum connection = info.InletConnection;
      switch( connection )
      {
        // if these are undefined, then there is nothing to do, return.
        case PneumaticConnectionEnum.None:
        case PneumaticConnectionEnum.AtmosphericPressure:
          return;
      }
      // The value is fixed as the chosen variable and the rest is computed; the ramp then stores
      // the flow in flow modes and the inlet pressure otherwise. Example: {"col","2","v"} with 30
      // fixes velocity 30 on slot 1, and a pressure-mode column gets the computed Pin as its
      // initial value.
      Pneumatics pneumatics = GetPneumatics( columnIndex, 0, value, whichVariable );
      if ( !pneumatics.Valid ) {
        return;
      }
      ColumnFlowModeEnum mode = ColumnFlowModeEnum.None;
      RampControl ramp = GetRamp( columnIndex, ref mode );
      // A valid result means the inlet source was found, so GetRamp returns a ramp here.
      ramp.InitialValue = Utility.IsFlowControl( mode ) ? pneumatics.Flow : pneumatics.Pin;
      SetRamp( ramp, columnIndex, mode );
      // SetRamp has already updated this column's source; UpdateSources then recomputes every
      // capillary column, so a column fed from a changed pressure is refreshed as well.
      UpdateSources();
    }

    public double GetDriverItem( string[] idItems )
    {
      try 
      {
        // Numeric driver items use the same three-part id counted from 1. "l", "d", "t", the
        // measured "l'" and "d'", and "max" come straight from the configuration; otherwise the
        // first character must be a lowercase p, f or v. Every rejection returns double.MinValue.
        if ( idItems.Length != 3 ) {
          return double.MinValue;
        }
        int columnIndex;
        if ( !int.TryParse( idItems[1], out columnIndex ) ) {
          return double.MinValue;
        }
        if ( columnIndex < 1 || columnIndex > m_config.Length ) {
          return double.MinValue;
        }
        GC_ColumnInfo info = m_config[columnIndex-1];
        if ( info == null ) {
          return double.MinValue;
        }
        switch(idItems[2])
        {
          case "l": // returns nominal length of identified column
            return info.NominalLength;
          case "d": // returns nominal internal diameter of identified column
            return info.NominalDiameter;
          case "t": // returns film thickness of identified column
            return info.FilmThickness;
          case "l'":  // diagnostic = measured length
            return info.CalculatedLength;
          case "d'":  // diagnostic = measured diameter
            return info.CalculatedDiameter;
          case "max": // diagnostic = column max temp
            return info.ColumnMaxTemp;
          default:
            if ( !"pfv".Contains(idItems[2][0].ToString()) ) {
              return double.MinValue;
            }
            break;
        }
        // Calculated items use the method setpoints ('*'), and an invalid calculation also gives
        // double.MinValue. Only the first character matters, so "pressure" reads the same as "p".
        Pneumatics pneumatics = GetPneumatics( columnIndex-1, 0, 0, '*' );
        if ( !pneumatics.Valid ) {
          return double.MinValue;
        }
        switch( idItems[2][0] )
        {
          case 'f': // returns the column driver flow
            return pneumatics.Flow;
          case 'p': // returns the column driver pressure
            return pneumatics.Pin;
          case 'v': // returns the column driver velocity
            return pneumatics.Velocity;
          default:
            return double.MinValue;
        }
      }
      catch ( NullReferenceException )
      {
        return double.MinValue;
      }
    }
    public string GetDriverItem( string[] idItems, out string itemValue )
    {
      // Text driver items: "description" serializes the whole entry to XML, and "ramp" gives "F="
      // or "P=" plus the ramp text depending on the mode. Unknown names, bad ids and any exception
      // give an empty string; the result is both returned and written to itemValue.
      itemValue = string.Empty;
      try 
      {
        if ( idItems.Length != 3 ) {
          return itemValue;
        }
        int columnIndex;
        if ( !int.TryParse( idItems[1], out columnIndex ) ) {
          return itemValue;
        }
        if ( columnIndex < 1 || columnIndex > m_config.Length ) {
          return itemValue;
        }
        GC_ColumnInfo info = m_config[columnIndex-1];
        if ( info == null ) {
          return itemValue;
        }
        switch( idItems[2] )
        {
          case "description":
            itemValue = Utility.PutToXml(info);
            break;
          case "name":
            itemValue = info.Name;
            break;
          case "serialnumber":
            itemValue = info.SerialNumber;
            break;
          case "type":
            itemValue = info.Type;
            break;
          case "inlet":
            itemValue = info.InletConnection.ToString();
            break;
          case "outlet":
            itemValue = info.OutletConnection.ToString();
            break;
          case "zone":
            itemValue = info.HeaterID.ToString();
            break;
          case "ramp":
            ColumnFlowModeEnum mode = ColumnFlowModeEnum.None;
            RampControl ramp = GetRamp( columnIndex-1, ref mode );
            itemValue = (Utility.IsFlowControl(mode) ? "F=" : "P=" ) + Utility.RampToString( ramp );
            break;
          default:
            break; // will return "".
        }
      }
      catch ( Exception )
      {
      }
      return itemValue;
    }

    public static int CheckConsistency( GC_ConfigurationFixed methConfigF, VariableConfiguration methConfigV, GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report )
    {
      // Compares the method's column configuration with the instrument's, returns the number of
      // differences and writes readable lines to report. A different column count adds one error,
      // after which only the slots both have are compared.
      int errors = 0;
      // With the NO_COLUMNS ignore bit set, differences do not add to the error count; their text
      // is written to the report only beside a counted difference of the same column.
      bool onlyLogErrors = (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Columns) != 0;
      if ( Utility.ArraySize( methConfigV.Column ) != Utility.ArraySize( gcConfigV.Column ) )
      {
        errors ++;
        report.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.COLUMN, Utility.ArraySize(methConfigV.Column), Utility.ArraySize(gcConfigV.Column)));
      }
      int highCount = System.Math.Min( Utility.ArraySize( methConfigV.Column ), Utility.ArraySize( gcConfigV.Column ) );
      for(int i = 0; i < highCount; i++ )
      {
        int errLevel = 0;
        // One slot's differences gather in section, which reaches report only when errLevel ends
        // above zero, headed "<column> n" with n counted from 1.
        StringBuilder section = new StringBuilder();
        if ( IsColumnDefined( methConfigV.Column[i] ) != IsColumnDefined( gcConfigV.Column[i] ) ) {
          tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column not defined" );
          section.AppendLine(
            string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
            u18N.PRESENT, 
            IsColumnDefined( methConfigV.Column[i] ) ? u18N.YES : u18N.NO,
            IsColumnDefined( gcConfigV.Column[i] ) ? u18N.YES : u18N.NO ) );
          if ( !onlyLogErrors ) {
            errLevel ++;
          }
        }
        else if ( IsColumnDefined( methConfigV.Column[i] ) ) { 
          // defined in both; no use checking certain attributes otherwise.
          if ( methConfigV.Column[i].InletConnection != gcConfigV.Column[i].InletConnection ||
            methConfigV.Column[i].OutletConnection != gcConfigV.Column[i].OutletConnection ||
            methConfigV.Column[i].HeaterID != gcConfigV.Column[i].HeaterID ) {
              // For a slot defined on both sides, a different inlet, outlet or heater adds one
              // here whatever the ignore bit is, and the field checks below add one more each when
              // not ignoring. Example: only the inlet differs; without the ignore bit errLevel is
              // 2, with it errLevel is 1 and the inlet line is still reported.
              errLevel ++;
            }
        }
        // The field checks run when either side defines the slot; length, diameter and film
        // thickness use approximate equality, while connections and heater must match exactly.
        if ( IsColumnDefined( methConfigV.Column[i] ) || IsColumnDefined( gcConfigV.Column[i] ) ) {
          if ( !QPInfo.ApproximatelyEqual( methConfigV.Column[i].NominalLength, gcConfigV.Column[i].NominalLength ) ) {
            tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column Nominal Length not consistent" );
            section.AppendLine(
              string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
                u18N.NOMINAL + " " + u18N.LENGTH, 
                Units.RawToFormat( methConfigV.Column[i].NominalLength, UnitsTypes.Length, true ), 
                Units.RawToFormat( gcConfigV.Column[i].NominalLength, UnitsTypes.Length, true ) ) );
            if ( !onlyLogErrors ) {
              errLevel ++;
            }
          }
          if ( !QPInfo.ApproximatelyEqual( methConfigV.Column[i].NominalDiameter, gcConfigV.Column[i].NominalDiameter ) ) {
            tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column Nominal Diameter not consistent" );
            section.AppendLine(
              string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
                u18N.NOMINAL + " " + u18N.DIAMETER, 
                Units.RawToFormat( methConfigV.Column[i].NominalDiameter, UnitsTypes.MicroLength, true ),
                Units.RawToFormat( gcConfigV.Column[i].NominalDiameter, UnitsTypes.MicroLength, true ) ) );
            if ( !onlyLogErrors ) {
              errLevel ++;
            }
          }
          if ( !QPInfo.ApproximatelyEqual( methConfigV.Column[i].FilmThickness, gcConfigV.Column[i].FilmThickness ) ) {
            tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column Film Thickness not consistent" );
            section.AppendLine(
              string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
                u18N.FILM_THICKNESS, 
                Units.RawToFormat( methConfigV.Column[i].FilmThickness, UnitsTypes.MicroLength, true ),
                Units.RawToFormat( gcConfigV.Column[i].FilmThickness, UnitsTypes.MicroLength, true ) ) );
            if ( !onlyLogErrors ) {
              errLevel ++;
            }
          }
          if ( methConfigV.Column[i].InletConnection != gcConfigV.Column[i].InletConnection ) {
            tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column Inlet Connection not consistent" );
            section.AppendLine(
              string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
                u18N.INLET + " " + u18N.CR_ConnectionType, 
                GCModel.GCLists.ConnectionIds.Display( methConfigV.Column[i].InletConnection ),
                GCModel.GCLists.ConnectionIds.Display( gcConfigV.Column[i].InletConnection ) ) );
            if ( !onlyLogErrors ) {
              errLevel ++;
            }
          }
          if ( methConfigV.Column[i].OutletConnection != gcConfigV.Column[i].OutletConnection ) {
            tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column Outlet Connection not consistent" );
            section.AppendLine(
              string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
                u18N.OUTLET + " " + u18N.CR_ConnectionType, 
                GCModel.GCLists.ConnectionIds.Display( methConfigV.Column[i].OutletConnection ),
                GCModel.GCLists.ConnectionIds.Display( gcConfigV.Column[i].OutletConnection ) ) );
            if ( !onlyLogErrors ) {
              errLevel ++;
            }
          }
          if ( methConfigV.Column[i].HeaterID != gcConfigV.Column[i].HeaterID ) {
            tsGC.TraceEvent( TraceEventType.Information, 1, "...CheckColumnConsistency, Column Heated Zones not consistent" );
            section.AppendLine(
              string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, 
                u18N.HEATER, 
                GCModel.GCLists.TAuxName.Display( methConfigV.Column[i].HeaterID ),
                GCModel.GCLists.TAuxName.Display( gcConfigV.Column[i].HeaterID ) ) );
            if ( !onlyLogErrors ) {
              errLevel ++;
            }
          }
        }
        if (errLevel > 0) {
          section.Insert(0, (u18N.COLUMN + " " + (i+1).ToString() + Environment.NewLine));
          report.AppendLine(section.ToString());
        }
        // Differences counted as ignored add nothing here, so a slot whose only differences were
        // ignored leaves no text in report, though its trace events are still written.
        errors += errLevel;
      }
      return errors;
    }
    public ColumnDescriptionEx MakeDescription( int columnId )
    {
      // Goes through ColumnConfiguration, so an unset array reads as empty before indexing.
      return MakeDescription( ColumnConfiguration[columnId] );
    }
    public ColumnDescriptionEx MakeDescription( GC_ColumnInfo info )
    {
      // Copies the configuration into a database description: the heater zone goes through
      // ZoneHeaterIndex and connections become their integer values. Segments are copied only for
      // compound columns, the in, out and second segments going to Segment0, Segment1 and
      // Segment2.
      ColumnDescriptionEx desc = new ColumnDescriptionEx();
      desc.CalculatedDiameter = info.CalculatedDiameter;
      desc.CalculatedLength = info.CalculatedLength;
      desc.CalibrationDateTime = info.CalibrationDateTime;
      desc.CalibrationMode = info.CalibrationMode;
      desc.ColumnMaxTemp = info.ColumnMaxTemp;
      desc.FilmThickness = info.FilmThickness;
      desc.HeaterID = theGC.ZoneHeaterIndex(info.HeaterID);
      desc.InletConnection = (int)info.InletConnection;
      desc.Name = info.Name;
      desc.NominalDiameter = info.NominalDiameter;
      desc.NominalLength = info.NominalLength;
      desc.OutletConnection = (int)info.OutletConnection;
      desc.Present = info.Present;
      desc.SerialNumber = info.SerialNumber;
      desc.Type = info.Type;
      if ( IsCompoundColumn(info ) ) {
        desc.IsComposite = true;
        SetParameters(info.InSegment, desc, ColumnSegmentDescription.EId.Segment0);
        SetParameters(info.OutSegment, desc, ColumnSegmentDescription.EId.Segment1);
        SetParameters(info.Segment2, desc, ColumnSegmentDescription.EId.Segment2);
      }
      return desc;
    }
    private void SetParameters(ColumnSegment segment, ColumnDescriptionEx desc, ColumnSegmentDescription.EId segId)
    {
      // A null segment leaves that entry of AuxSegments as it is.
      if ( segment == null ) {
        return;
      }
      desc.AuxSegments[(int)segId].SetParameters(
         segment.NominalLength,
         segment.NominalDiameter,
         segment.FilmThickness,
         theGC.ZoneHeaterIndex(segment.HeaterID));
    }
    public void SetColInfo( ColumnDescriptionEx desc, int columnId )
    {
      SetColInfo( desc, ColumnConfiguration[columnId] );
    }
    public void SetColInfo( ColumnDescriptionEx desc, GC_ColumnInfo info )
    {
      // Reverse of MakeDescription. The segments are rebuilt from the description; a description
      // that is not composite clears all three, so the column is no longer compound.
      info.CalculatedDiameter = desc.CalculatedDiameter;
      info.CalculatedLength = desc.CalculatedLength;
      info.CalibrationDateTime = desc.CalibrationDateTime;
      info.CalibrationMode = desc.CalibrationMode;
      info.ColumnMaxTemp = desc.ColumnMaxTemp;
      info.FilmThickness = desc.FilmThickness;
      info.HeaterID = (ThermalZoneID)theGC.ZoneHeaterIndex(desc.HeaterID);
      info.InletConnection = (PneumaticConnectionEnum)desc.InletConnection;
      info.Name = desc.Name;
      info.NominalDiameter = desc.NominalDiameter;
      info.NominalLength = desc.NominalLength;
      info.OutletConnection = (PneumaticConnectionEnum)desc.OutletConnection;
      info.Present = desc.Present;
      info.SerialNumber = desc.SerialNumber;
      info.Type = desc.Type;
      info.InSegment = MakeColumnSegment( desc, ColumnSegmentDescription.EId.Segment0 );
      info.OutSegment = MakeColumnSegment( desc, ColumnSegmentDescription.EId.Segment1 );
      info.Segment2 = MakeColumnSegment( desc, ColumnSegmentDescription.EId.Segment2 );
    }

    private string CalibrationInfo(GC_ColumnInfo column)
    {
      // Calibration text used by the audit comparison: the mode followed by the measured length,
      // diameter or both; an unlisted mode gives an empty string.
      string text = string.Empty;
      switch ( column.CalibrationMode )
      {
      case CalibrationModeID.Uncalibrated:
        text = u18N.UNCALIBRATED;
        break;
      case CalibrationModeID.Unknown:
        text = u18N.UNKNOWN;
        break;
      case CalibrationModeID.LengthOnly:
        text = u18N.LENGTH_ONLY + " " + Units.RawToFormat(column.CalculatedLength, UnitsTypes.Length, true);
        break;
      case CalibrationModeID.DiameterOnly:
        text = u18N.DIAMETER_ONLY + " " + Units.RawToFormat(column.CalculatedDiameter, UnitsTypes.MicroLength, true);
        break;
      case CalibrationModeID.LengthAndDiameter:
        text = u18N.LENGTH_AND_DIAMETER + " " + Units.RawToFormat(column.CalculatedLength, UnitsTypes.Length, true) + 
          " x " + Units.RawToFormat(column.CalculatedDiameter, UnitsTypes.MicroLength, true);
        break;
      }
      return text;
    }
    private ColumnSegment MakeColumnSegment( ColumnDescriptionEx desc, ColumnSegmentDescription.EId segId )
    {
      // Null when the description is not composite; an empty ColumnSegment when that slot is
      // missing; otherwise a copy whose heater index is mapped back to a zone.
      if ( !desc.IsComposite ) {
        return null;
      }
      ColumnSegment result = new ColumnSegment();
      ColumnSegmentDescription seg = desc.AuxSegments[(int)segId];
      if ( seg == null ) {
        return result; // null object
      }
      result.NominalLength = seg.NominalLength;
      result.NominalDiameter = seg.NominalDiameter;
      result.FilmThickness= seg.FilmThickness;
      result.HeaterID = (ThermalZoneID)theGC.ZoneHeaterIndex(seg.HeaterId);
      return result;
    }
    public AgGCDB.ColumnEx MakeColumn( int columnId )
    {
      return MakeColumn( ColumnConfiguration[columnId] );
    }
    public AgGCDB.ColumnEx MakeColumn( GC_ColumnInfo info )
    {
      // Converts to a database column record. An unspecified minimum becomes -60, an unspecified
      // programmed maximum becomes the column maximum, and the record is locked only when Locked
      // and LockedSpecified are both set. Manufacturer and part number start empty and are then
      // split out of the column name.
      AgGCDB.ColumnEx column = 
        new AgGCDB.ColumnEx
        {
          ActualDiameter = info.CalculatedDiameter, 
          ActualLength = info.CalculatedLength, 
          NominalDiameter = info.NominalDiameter, 
          NominalLength = info.NominalLength, 
          CalibrationMode = info.CalibrationMode,
          CalibrationDateTime = info.CalibrationDateTime,
          Description = info.Type,
          FilmThickness = info.FilmThickness,
          HeaterID = theGC.ZoneHeaterIndex(info.HeaterID),
          InletConnection = (int)info.InletConnection,
          Locked = info.LockedSpecified && info.Locked,
          Manufacturer = string.Empty, 
          MaxTemp = info.ColumnMaxTemp,
          MinTemp = info.ColumnMinTempSpecified ? info.ColumnMinTemp : -60, 
          OutletConnection = (int)info.OutletConnection,
          PartNumber = string.Empty, 
          ProgMaxTemp = info.ProgramMaxTempSpecified ? info.ProgramMaxTemp : info.ColumnMaxTemp, 
          SerialNumber = info.SerialNumber,
          GCSerialNumber = this.theGC.GCSerialNumber
        };
      string manufacturer;
      string partNumber;
      ColumnDescription.SplitName(info.Name, out manufacturer, out partNumber);
      column.Manufacturer = manufacturer;
      column.PartNumber = partNumber;
      if ( IsCompoundColumn(info ) ) {
        column.IsComposite = true;
        SetParameters(info.InSegment, column, ColumnSegmentDescription.EId.Segment0);
        SetParameters(info.OutSegment, column, ColumnSegmentDescription.EId.Segment1);
        SetParameters(info.Segment2, column, ColumnSegmentDescription.EId.Segment2);
      }
      return column;
    }
    private void SetParameters(ColumnSegment segment, AgGCDB.ColumnEx column, ColumnSegmentDescription.EId segId)
    {
      // Same as the description overload, for a database record.
      if ( segment == null ) {
        return;
      }
      column.AuxSegments[(int)segId].SetParameters(
         segment.NominalLength,
         segment.NominalDiameter,
         segment.FilmThickness,
         theGC.ZoneHeaterIndex(segment.HeaterID));
    }
    public void SetColInfo( AgGCDB.ColumnEx column, int columnId )
    {
      SetColInfo( column, ColumnConfiguration[columnId] );
    }
    public void SetColInfo( AgGCDB.ColumnEx column, GC_ColumnInfo info )
    {
      // Reverse of MakeColumn: minimum and programmed maximum become specified, Locked is copied
      // while LockedSpecified follows the TOPPER model check, and the name is rebuilt from
      // manufacturer and part number. Connections, heater and segments are overwritten as well.
      info.CalculatedDiameter = column.ActualDiameter;
      info.CalculatedLength = column.ActualLength;
      info.CalibrationDateTime = column.CalibrationDateTime;
      info.CalibrationMode = column.CalibrationMode;
      info.ColumnMaxTemp = column.MaxTemp;
      info.ProgramMaxTempSpecified = true;
      info.ProgramMaxTemp = column.ProgMaxTemp;
      info.LockedSpecified = Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.TOPPER);
      info.Locked = column.Locked;
      info.ColumnMinTempSpecified = true;
      info.ColumnMinTemp = column.MinTemp;
      info.FilmThickness = column.FilmThickness;
      info.HeaterID = (ThermalZoneID)theGC.ZoneHeaterIndex(column.HeaterID);
      info.InletConnection = (PneumaticConnectionEnum)column.InletConnection;
      info.Name = ColumnDescription.FormCombinedName(column.Manufacturer, column.PartNumber);
      info.NominalDiameter = column.NominalDiameter;
      info.NominalLength = column.NominalLength;
      info.OutletConnection = (PneumaticConnectionEnum)column.OutletConnection;
      info.SerialNumber = column.SerialNumber;
      info.Type = column.Description;
      info.InSegment = MakeColumnSegment( column, ColumnSegmentDescription.EId.Segment0 );
      info.OutSegment = MakeColumnSegment( column, ColumnSegmentDescription.EId.Segment1 );
      info.Segment2 = MakeColumnSegment( column, ColumnSegmentDescription.EId.Segment2 );
    }
    private ColumnSegment MakeColumnSegment( AgGCDB.ColumnEx column, ColumnSegmentDescription.EId segId )
    {
      // Segment rebuild for database records, with the same null and empty-segment results as the
      // description overload.
      if ( !column.IsComposite ) {
        return null;
      }
      ColumnSegment result = new ColumnSegment();
      ColumnSegmentDescription seg = column.AuxSegments[(int)segId];
      if ( seg == null ) {
        return result; // null object
      }
      result.NominalLength = seg.NominalLength;
      result.NominalDiameter = seg.NominalDiameter;
      result.FilmThickness= seg.FilmThickness;
      result.HeaterID = (ThermalZoneID)theGC.ZoneHeaterIndex(seg.HeaterId);
      return result;
    }
    internal IEnumerable<ParameterType> DescribeSegmentsX(GC_ColumnInfo info)
    {
      // Shows the main heater by default.
      return DescribeSegmentsX(info, true);
    }
    private IEnumerable<AuditTrailEntryType> CompareSegments(int columnNumber, GC_ColumnInfo a, GC_ColumnInfo b, GasChromatograph otherGC)
    {
      // Compares main heater names (shown as "???" for an index beyond the name list), then
      // whether each side is compound; only when both are compound are segments compared slot by
      // slot, 0 being the in-segment, 1 the out-segment and any other segment 2.
      List<AuditTrailEntryType> result = new List<AuditTrailEntryType>();
      string nameString = string.Format("{0} #{1}", u18N.COLUMN, columnNumber + 1);
      ColumnDescriptionEx infoA = MakeDescription(a);
      ColumnDescriptionEx infoB = MakeDescription(b);
      string heaterA = infoA.HeaterID < theGC.ZoneHeaterNames.Length ? theGC.ZoneHeaterNames[infoA.HeaterID] : "???";
      string heaterB = infoB.HeaterID < otherGC.ZoneHeaterNames.Length ? otherGC.ZoneHeaterNames[infoB.HeaterID] : "???";
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(nameString + " " +  u18N.MAIN_SEGMENT_HEATED_BY, heaterA, heaterB));
      if (!GCColumn.IsCompoundColumn(a) && GCColumn.IsCompoundColumn(b))
      {
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(nameString + " " + u18N.TYPE, u18N.NOTCOMPOUND, u18N.COMPOUND));
      }
      else if (GCColumn.IsCompoundColumn(a) && !GCColumn.IsCompoundColumn(b))
      {
        GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(nameString + " " + u18N.TYPE, u18N.COMPOUND, u18N.NOTCOMPOUND));
      }
      else if (GCColumn.IsCompoundColumn(a) && GCColumn.IsCompoundColumn(b))
      {
        int nSegA = (infoA.AuxSegments == null ? 0 : infoA.AuxSegments.Length);
        int nSegB = (infoB.AuxSegments == null ? 0 : infoB.AuxSegments.Length);
        int nSegMax = Math.Max(nSegA, nSegB);
        for (int i = 0; i < nSegMax; ++i)
        {
          string segmentName = string.Format("{0} {1}", nameString, i == 1 ? u18N.SEGMENT_OUT : (i == 0 ? u18N.SEGMENT_IN : u18N.SEGMENT_2));
          // A slot with length 0 or less counts as absent: present only on the other side gives
          // Added with its formatted size and heater, only on this side gives Deleted, and present
          // on both compares the formatted text.
          if (i >= nSegA || infoA.AuxSegments[i].NominalLength <= 0) // only b side present
          {
            if (infoB.AuxSegments[i].NominalLength <= 0)
              continue;
            string segment = string.Format(u18N.SEGMENT_HEATED_FORMAT, 
                                           Units.RawToFormat(infoB.AuxSegments[i].NominalLength,  UnitsTypes.Length, true),
                                           Units.RawToFormat(infoB.AuxSegments[i].NominalDiameter, UnitsTypes.MicroLength, true),
                                           Units.RawToFormat(infoB.AuxSegments[i].FilmThickness,  UnitsTypes.MicroLength, true),
                                           otherGC.ZoneHeaterNames[infoB.AuxSegments[i].HeaterId]);
            result.Add( new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, segmentName, segment)));
          }
          else if (i >= nSegB || infoB.AuxSegments[i].NominalLength <= 0) // only a side present
          {
            if (infoA.AuxSegments[i].NominalLength <= 0)
              continue;
            result.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, segmentName)));
          }
          else // a & b sides present
          {
            string aSegment = string.Format(u18N.SEGMENT_HEATED_FORMAT, 
                                           Units.RawToFormat(infoA.AuxSegments[i].NominalLength,  UnitsTypes.Length, true),
                                           Units.RawToFormat(infoA.AuxSegments[i].NominalDiameter, UnitsTypes.MicroLength, true),
                                           Units.RawToFormat(infoA.AuxSegments[i].FilmThickness,  UnitsTypes.MicroLength, true),
                                           theGC.ZoneHeaterNames[infoA.AuxSegments[i].HeaterId]);
            string bSegment = string.Format(u18N.SEGMENT_HEATED_FORMAT, 
                                           Units.RawToFormat(infoB.AuxSegments[i].NominalLength,  UnitsTypes.Length, true),
                                           Units.RawToFormat(infoB.AuxSegments[i].NominalDiameter, UnitsTypes.MicroLength, true),
                                           Units.RawToFormat(infoB.AuxSegments[i].FilmThickness,  UnitsTypes.MicroLength, true),
                                           otherGC.ZoneHeaterNames[infoB.AuxSegments[i].HeaterId]);
            GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(segmentName, aSegment, bSegment));
          }
        }
      }
      return result;
    }
    internal IEnumerable<ParameterType> DescribeSegmentsX(GC_ColumnInfo info, bool showMainHeater)
    {
      // Structured segment list for compound columns: a first item naming the main segment's
      // heater (or a plain ADDITIONAL_SEGMENTS heading), then one item per segment with positive
      // length, its ID numbered by slot from 0.
      List<ParameterType> result = new List<ParameterType>();
      if ( IsCompoundColumn(info) ) 
      {
        ColumnDescriptionEx desc = MakeDescription( info );
        if ( showMainHeater ) 
        {
          string heater = desc.HeaterID < theGC.ZoneHeaterNames.Length ? theGC.ZoneHeaterNames[desc.HeaterID] : "???";
          result.Add(new ParameterType("MAIN_SEGMENT_HEATED_BY", null, heater));
        }
        else 
        {
          result.Add(new ParameterType("ADDITIONAL_SEGMENTS", (string)null, string.Empty ));
        }
        // in transient state let's not do anything stupid
        for (int i = 0; i < desc.AuxSegments.Length; ++i)
        {
          if ( desc.AuxSegments[i].NominalLength <= 0 ) {
            continue;
          }
          ParameterType newSegment = new ParameterType();
          newSegment.ID = "ADDITIONAL_SEGMENT" + i.ToString();
          newSegment.Name = string.Format(u18N.ADDITIONAL_SEGMENT_NUM, ((ColumnSegmentDescription.EId)i).ToString());
          newSegment.Value = string.Format(u18N.SEGMENT_HEATED_FORMAT, 
            Units.RawToFormat(desc.AuxSegments[i].NominalLength, UnitsTypes.Length, true),
            Units.RawToFormat(desc.AuxSegments[i].NominalDiameter, UnitsTypes.MicroLength, true),
            Units.RawToFormat(desc.AuxSegments[i].FilmThickness, UnitsTypes.MicroLength, true),
            theGC.ZoneHeaterNames[desc.AuxSegments[i].HeaterId]);
          result.Add(newSegment);
        }
      }
      return result;
    }
    internal string DescribeSegments( GC_ColumnInfo info )
    {
      return DescribeSegments(info, true);
    }
    internal string DescribeSegments( GC_ColumnInfo info, bool showMainHeater )
    {
      // Text form of the segment list: a new line, the main heater or the heading, then an
      // indented line per segment with positive length, labelled with the segment enum name.
      StringBuilder result = new StringBuilder();
      if ( IsCompoundColumn(info) ) 
      {
        ColumnDescriptionEx desc = MakeDescription( info );
        result.AppendLine();
        if ( showMainHeater ) 
        {
          string heater = desc.HeaterID < theGC.ZoneHeaterNames.Length ? theGC.ZoneHeaterNames[desc.HeaterID] : "???";
          result.Append(u18N.MAIN_SEGMENT_HEATED_BY + " " + heater);
        }
        else 
        {
          result.Append( u18N.ADDITIONAL_SEGMENTS );
        }
        // in transient state let's not do anything stupid
        for (int i = 0; i < desc.AuxSegments.Length; ++i)
        {
          ColumnSegmentDescription seg = desc.AuxSegments[i];
          if ( seg.NominalLength <= 0 ) {
            continue;
          }
          result.AppendLine().AppendFormat("  {0} ", ((ColumnSegmentDescription.EId)i).ToString() ).AppendFormat(u18N.SEGMENT_HEATED_FORMAT, 
            Units.LongLengthUnits.FormatDisplay(seg.NominalLength, true),
            Units.ShortLengthUnits.FormatDisplay(seg.NominalDiameter, true),
            Units.ShortLengthUnits.FormatDisplay(seg.FilmThickness, true),
            theGC.ZoneHeaterNames[seg.HeaterId]);
        }
      }
      return result.ToString();
    }
    private Dictionary<PneumaticConnectionEnum, List<PneumaticConnectionEnum>> CreateNetwork(GC_ColumnInfo[] configs)
    {
      // Builds a graph of pneumatic nodes from defined columns, each inlet pointing to the outlets
      // it feeds. Outlets that are not gas sources collapse to AtmosphericPressure and get no
      // entry of their own. Example: column 1 from InletA into a PCM channel and column 2 from
      // that channel into a detector give {InletA: [PCM], PCM: [AtmosphericPressure]}.
      Dictionary<PneumaticConnectionEnum, List<PneumaticConnectionEnum>> network =
        new Dictionary<PneumaticConnectionEnum, List<PneumaticConnectionEnum>>();
      // make list of unique inlets
      for (int i = 0; i < configs.Length; i++)
      {
        GC_ColumnInfo info = configs[i];
        if (!IsColumnDefined(info))
        {
          continue;
        }
        if (!network.ContainsKey(info.InletConnection))
        {
          network.Add(info.InletConnection, new List<PneumaticConnectionEnum>());
        }
        PneumaticConnectionEnum outlet = info.OutletConnection;
        if (!network.ContainsKey(outlet) && theGC.Source(outlet) != null)
        {
          network.Add(outlet, new List<PneumaticConnectionEnum>());
        }
      }
      // Every node is created in the first pass, so this pass can add edges without checking for
      // missing keys; duplicate edges are skipped.
      for (int i = 0; i < configs.Length; i++)
      {
        GC_ColumnInfo info = configs[i];
        if (!IsColumnDefined(info))
        {
          continue;
        }
        PneumaticConnectionEnum outlet = info.OutletConnection;
        if (theGC.Source(info.OutletConnection) == null)
        {
          outlet = PneumaticConnectionEnum.AtmosphericPressure;
        }
        if (!network[info.InletConnection].Contains(outlet))
          network[info.InletConnection].Add(outlet);
      }
      return network;
    }
    private PneumaticConnectionEnum TracesBack(Dictionary<PneumaticConnectionEnum, List<PneumaticConnectionEnum>> network, PneumaticConnectionEnum node, List<PneumaticConnectionEnum> path)
    {
      // Depth-first walk from node. Reaching a node already on path closes a loop and returns that
      // node, leaving path holding the nodes walked so far; reaching the atmosphere returns
      // AtmosphericPressure.
      if (path.Contains(node))
      {
        return node;
      }
      path.Add(node);
      if (node == PneumaticConnectionEnum.AtmosphericPressure)
        return PneumaticConnectionEnum.AtmosphericPressure;
      foreach (PneumaticConnectionEnum outletNode in network[node])
      {
        PneumaticConnectionEnum circularNode = TracesBack(network, outletNode, path);
        if (circularNode != PneumaticConnectionEnum.AtmosphericPressure)
          return circularNode;
      }
      path.Remove(node); // leaves the path, so another branch may reach this node again (an atmosphere reached stays)
      return PneumaticConnectionEnum.AtmosphericPressure; // doesn't go anywhere circular

    }
    private string PathToString(List<PneumaticConnectionEnum> path)
    {
      // Joins display names with " -> ", so three nodes give "A -> B -> C".
      StringBuilder sb = new StringBuilder();
      foreach (PneumaticConnectionEnum pathItem in path)
      {
        if (sb.Length != 0)
          sb.Append(" -> ");
        sb.Append(GCLists.ConnectionIds.Display(pathItem));
      }
      return sb.ToString();
    }
    public string EvaluateCircularity(GC_ColumnInfo[] configs)
    {
      // Reports circular flow paths and repairs them in configs, which is changed in place. Each
      // pass rebuilds the network and walks it from every node; at the first loop found its path
      // is reported, the columns that close it are cut, and a new pass starts.
      StringBuilder result = new StringBuilder();
      try
      {
        List<List<PneumaticConnectionEnum>> circularPaths = new List<List<PneumaticConnectionEnum>>();
        PneumaticConnectionEnum circularNode = PneumaticConnectionEnum.AtmosphericPressure;
        do
        {
          Dictionary<PneumaticConnectionEnum, List<PneumaticConnectionEnum>> network = CreateNetwork(configs);
          foreach (PneumaticConnectionEnum node in network.Keys)
          {
            List<PneumaticConnectionEnum> path = new List<PneumaticConnectionEnum>();
            circularNode = TracesBack(network, node, path);
            if (circularNode != PneumaticConnectionEnum.AtmosphericPressure)
            {
              result.Append(u18N.CircularFlowPath).AppendLine(PathToString(path));
              for (int i = 0; i < configs.Length; i++)
              {
                // Columns feeding the repeated node from inside the path get their outlet set to
                // AtmosphericPressure. Example: column 1 from A to B and column 2 from B to A;
                // walking from A reaches A again with path [A, B], so column 2 (outlet A, inlet B)
                // is cut.
                if (configs[i].OutletConnection == circularNode && path.Contains(configs[i].InletConnection))
                {
                  configs[i].OutletConnection = PneumaticConnectionEnum.AtmosphericPressure;
                }
              }
              break;
            }
            // Walks whose path holds no atmosphere entry are kept in circularPaths: a path sharing
            // a node with a stored one replaces it only when longer, and a path sharing no node
            // with any stored one is added.
            if (!path.Contains(PneumaticConnectionEnum.AtmosphericPressure))
            {
              bool include = true;
              int replace = -1;
              for (int i = 0; i < circularPaths.Count && include != false; i++)
              {
                List<PneumaticConnectionEnum> cp= circularPaths[i];
                foreach (PneumaticConnectionEnum item in path)
                {
                  include = !cp.Contains(item);
                  if (include == false)
                  {
                    if (cp.Count >= path.Count)
                    {
                      break;
                    }
                    replace = i;
                    break;
                  }
                }
              }
              if (replace >= 0)
              {
                circularPaths.RemoveAt(replace);
                circularPaths.Add(path);
              }
              else if (include)
              {
                circularPaths.Add(path);
              }
            }
          }
        } while (circularNode != PneumaticConnectionEnum.AtmosphericPressure);
        // Stored paths are listed after the loop reports, each after the no-outlet text; a
        // carriage return is written first when nothing else was reported.
        for (int i = 0; i < circularPaths.Count; i++)
        {
          if (result.Length <= 0)
          {
            result.Append('\r');
          }
          result.Append(u18N.NoOutletPath).AppendLine(PathToString(circularPaths[i]));
        }
      }
      catch (Exception ex)
      {
        // Any exception is appended to the result as text instead of being thrown.
        result.AppendLine(ex.ToString());
      }
      return result.ToString();
    }

    public static IEnumerable<ParameterType> FormatConnectionsX(GC_ColumnInfo info, GasChromatograph gc)
    {
      // Structured form of FormatConnections: IN only when the inlet is a source, OUT with the
      // outlet name and the detector type (blank when none); exceptions are not caught here.
      List<ParameterType> result = new List<ParameterType>();
      GCGasSource source = gc.Source(info.InletConnection);
      if (source != null)
      {
        result.Add( new ParameterType("IN", null, source.Description(source.GetChannel(info.InletConnection))));
      }
      DeviceTypeID did = gc.DetectorTypeId(info.OutletConnection);
      string outType = (did == DeviceTypeID.NONE ) ? string.Empty : GCLists.DeviceTypeIds.Display(did);
      result.Add( new ParameterType("OUT", null, FormatOutlet(info.OutletConnection) + " " + outType));
      return result;
    }

    private IEnumerable<AuditTrailEntryType> CompareColumnConnections(int column, GC_ColumnInfo info, GC_ColumnInfo otherInfo, GasChromatograph otherGC)
    {
      // Compares inlet source descriptions and outlet names; both inlets must resolve to gas
      // sources.
      List<AuditTrailEntryType> result = new List<AuditTrailEntryType>();
      GCGasSource source = theGC.Source(info.InletConnection);
      GCGasSource otherSource = otherGC.Source(otherInfo.InletConnection);
      string columnName = u18N.COLUMN + " " + (column + 1).ToString();
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints(columnName + " " +  u18N.IN, source.Description(source.GetChannel(info.InletConnection)), otherSource.Description(otherSource.GetChannel(otherInfo.InletConnection))));
      GasChromatograph.ListAccumulate(result, AuditTrailEntryType.CompareStringSetpoints( columnName + " " +  u18N.OUT, FormatOutlet(info.OutletConnection), FormatOutlet(otherInfo.OutletConnection) ) );
      return result;
    }
    public override void ApplyConsumables(Liner[] liners, Syringe[] syringes, GC_ColumnInfo[] columns)
    {
      // For each slot present in both arrays, a locked incoming column replaces this slot's entry
      // after taking over the slot's connections, heater and segments; an unlocked one only clears
      // the Locked flag of the existing entry. A locked entry therefore keeps its own name and
      // dimensions but stays plumbed like the column it replaces.
      if (columns == null)
      {
        return;
      }

      for (int i = 0; i < columns.Length && i < m_config.Length; ++i)
      {
        if (columns[i].Locked)
        {
          TransferColumnExternals(m_config[i], columns[i]);
          m_config[i] = columns[i];
        }
        else
        {
          m_config[i].Locked = false;
        }
      }
    }
    public static void TransferColumnExternals( GC_ColumnInfo source, GC_ColumnInfo target )
    {
      // Copies plumbing and heating from source to target: both connections, the heater zone and
      // the three segment objects themselves.
      target.InletConnection = source.InletConnection;
      target.OutletConnection = source.OutletConnection;
      target.HeaterID = source.HeaterID;
      target.InSegment = source.InSegment;
      target.OutSegment = source.OutSegment;
      target.Segment2 = source.Segment2;
    }
  } // GCColumn
}
