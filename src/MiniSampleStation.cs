/*
 * Models a mini sample station attached to a gas chromatograph. It keeps three pieces of state:
 * the fixed hardware info, the variable configuration and the method setpoints. ImportFromContract
 * fills that state from contract objects, and ExportToContract writes it back. The text and
 * structured report methods, the driver get/set methods and UpdateTotalFlow all read or change the
 * held method, so they only do useful work after a method has been imported or assigned. The
 * static CheckConsistency works only on the configurations passed to it and never touches instance
 * state.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

using System.Xml.Serialization;

using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;


#endregion

namespace Agilent.Analytical.GC7890.GCModel
{
	public class MINISampleStation : GCComponent
	{
		#region public and private data members
		public static readonly string ENTRY_ONESTAGE_TD = "G4370A";

		public static readonly string ENHANCED_ONESTAGE_TD = "G4370M";

		public static readonly string MICROGC_ONESTAGE_TD = "G4370U";

		/// <summary>
		/// Shared by all instances and created at Verbose level; CheckConsistency writes its
		/// mismatch message here at Information level.
		/// </summary>
		public static System.Diagnostics.TraceSource tsGC = new System.Diagnostics.TraceSource("GC7890:", SourceLevels.Verbose);

		/// <summary>
		/// Fixed hardware description (model, firmware, manufacturing ID) taken from
		/// config.Fixed.MSS; when it is null, both configuration reports produce nothing.
		/// </summary>
		protected MSSInfo m_fixedConfig;
        
        protected VariableConfigurationMSS m_variableConfig;

        /// <summary>
        /// Mode is copied from the variable configuration only when it is flagged as specified;
        /// until then it keeps the enum's default value. ToString and Metadata read it.
        /// </summary>
        protected MSSConfigEnum m_mssMode;

        #region MSS variables 

        /// <summary>
        /// Method setpoints used by reports, driver access and UpdateTotalFlow; when it is null,
        /// the report methods return empty text or null.
        /// </summary>
        private MSSMethod m_method; 
        #endregion

        #endregion
        
		public MINISampleStation(int id, string name)
			: base(id, name)
		{
		}

        #region Metadata

        public MetadataMSS Metadata()
        {
            
            // Every case breaks without doing anything, so the same shared MSS metadata is
            // returned whatever the mode.
            switch (this.m_mssMode)
            {
                case MSSConfigEnum.Entry:
                    break;
                case MSSConfigEnum.Enhanced:
                    break;
                case MSSConfigEnum.Classic:
                    break;
                case MSSConfigEnum.MicroGC:
                    break;
            }
            return WSMetadata.Supplier.Current.MSS; 
        }

        #endregion
        
        #region import/export, clone

		public override void ExportToContract(GC_Configuration config)
		{
			// A null configuration is ignored rather than throwing.
			if (config == null)
				return;
            config.Variable.MSS = this.m_variableConfig;
        }

		public override void ExportToContract(Method method)
		{
			// The method's GC part must be non-null even though only the MSS part is written.
			if (method == null || method.GC == null)
				return;
			method.MSS = this.m_method;
		}

		public override void ImportFromContract(GC_Configuration config)
		{
            // Both references are replaced even when the incoming parts are null, so a
            // configuration without a station clears the previous state.
            this.m_variableConfig = config.Variable.MSS;
            this.m_fixedConfig = config.Fixed.MSS;
            // When the mode is not marked as specified, the previously held mode is kept
            // unchanged.
            if ((this.m_variableConfig != null) && (this.m_variableConfig.MSSModeSpecified == true))
            {
                this.m_mssMode = this.m_variableConfig.MSSMode;
            }  
        }

		public override void ImportFromContract(Method method)
		{
			// A null method leaves the current method in place, but a method whose MSS part is
			// null clears it.
			if (method != null)
				this.m_method = method.MSS;
		}
        #endregion

        #region Misc

        public override string ToString()
        {
            return base.ToString() + " " + m_mssMode.ToString();
        }        

        #region report
        /// <summary>
        /// Builds plain text from the method setpoints; which lines appear depends on the operation
        /// mode. When no method is held, the result is an empty string.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();

            if (m_method != null)
            {
                OnOffState sampleState = BooleanToOnOffState(m_method.Setpoints.EnableSample);
                OnOffState purgeState = BooleanToOnOffState(m_method.Setpoints.EnablePurge);
                OnOffState cleanState = BooleanToOnOffState(m_method.Setpoints.EnableClean);
                OnOffState leakDetectState = BooleanToOnOffState(m_method.Setpoints.EnableLeakDetection);
                OnOffState pressurizeState = BooleanToOnOffState(m_method.Setpoints.EnablePressurize);

                sb.AppendLine(u18N.MiniSampleStation);

                // Sample mode adds sampling and leak-detection state; flow and time are shown only
                // while sampling is enabled.
                if (m_method.Setpoints.OperationMode == MSSOperationModeEnum.Sample)
                {

                    // On/off-only lines pass -1 with the last flag false, so only the state is
                    // shown and no value or unit.
                    sb.AppendLine(FormatOnOffValEx(u18N.MSS_Sampling, sampleState, -1d, UnitsTypes.Enumerated,false));

                    sb.AppendLine(FormatOnOffValEx(u18N.MSS_LeakDetection, leakDetectState, -1d, UnitsTypes.Enumerated, false));
                        
                    if (m_method.Setpoints.EnableSample)
                    {
                        sb.AppendLine(Format_One_Param(u18N.MSS_SamplingFlow, this.m_method.Setpoints.SamplingFlow, u18N.ML_PER_MIN));
                        sb.AppendLine(Format_One_Param(u18N.MSS_SamplingTime, this.m_method.Setpoints.SamplingTime, u18N.minute));
                    }
                }

                // Both Sample and Prepare show purge, pressurize, tube ramp and clean. For
                // example, Prepare mode with purge disabled prints "Purging Off" and no purge flow
                // or time, then the pressurizing lines, the tube ramp and the cleaning lines.
                if (m_method.Setpoints.OperationMode == MSSOperationModeEnum.Sample ||
                        m_method.Setpoints.OperationMode == MSSOperationModeEnum.Prepare)
                {
                    sb.AppendLine(FormatOnOffValEx(u18N.MSS_Purging, purgeState, -1d, UnitsTypes.Enumerated, false));
                    if (this.m_method.Setpoints.EnablePurge)
                    {
                        sb.AppendLine(Format_One_Param(u18N.MSS_PurgingFlow, this.m_method.Setpoints.PurgeFlow, u18N.ML_PER_MIN));
                        sb.AppendLine(Format_One_Param(u18N.MSS_PurgingTime, this.m_method.Setpoints.PurgeTime, u18N.minute));
                    }

                    // Pressurizing time is printed even when pressurizing is disabled, unlike the
                    // purge and clean details.
                    sb.AppendLine(FormatOnOffValEx(u18N.MSS_Pressurizing, pressurizeState, -1d, UnitsTypes.Enumerated, false));
                    sb.AppendLine(Format_One_Param(u18N.MSS_PressurizingTime, this.m_method.Setpoints.PressurizeTime, u18N.minute));
                        
                    sb.AppendLine(fmtRampEx(u18N.MSS_Tube, this.m_method.Setpoints.TubeTemp, UnitsTypes.Celsius, UnitsTypes.CelsiusPerMin, UnitsTypes.Minutes));

                    sb.AppendLine(FormatOnOffValEx(u18N.MSS_Cleaning, cleanState, -1d, UnitsTypes.Enumerated, false));
                    if (this.m_method.Setpoints.EnableClean)
                    {
                        sb.AppendLine(Format_One_Param(u18N.MSS_CleaningFlow, this.m_method.Setpoints.CleaningFlow, u18N.ML_PER_MIN));
                        sb.AppendLine(Format_One_Param(u18N.MSS_CleaningTime, this.m_method.Setpoints.CleaningTime, u18N.minute));
                        sb.AppendLine(Format_One_Param(u18N.MSS_CleaningTemp, this.m_method.Setpoints.CleaningTemp, u18N.degC));
                    }
                }
                // Condition mode shows only the conditioning flow, time and temperature before the
                // common lines.
                if (m_method.Setpoints.OperationMode == MSSOperationModeEnum.Condition)
                {
                    sb.AppendLine(Format_One_Param(u18N.MSS_ConditioningFlow, this.m_method.Setpoints.ConditionFlow, u18N.ML_PER_MIN));
                    sb.AppendLine(Format_One_Param(u18N.MSS_ConditioningTime, this.m_method.Setpoints.ConditionTime, u18N.minute));
                    sb.AppendLine(Format_One_Param(u18N.MSS_ConditioningTemp, this.m_method.Setpoints.ConditionTemp, u18N.degC));
                }

                // These three lines are printed in every mode, each with its own on/off state and
                // value.
                sb.AppendLine(FormatOnOffValEx(u18N.MSS_XferLineTemp, m_method.Setpoints.XferLineState, m_method.Setpoints.XferLineTemp, UnitsTypes.Celsius, true));
                sb.AppendLine(FormatOnOffValEx(u18N.MSS_ValveBoxTemp, m_method.Setpoints.ValveBoxState, m_method.Setpoints.ValveBoxTemp, UnitsTypes.Celsius, true));
                sb.AppendLine(FormatOnOffValEx(u18N.MSS_CarrierGasFlow, m_method.Setpoints.CarrierFlowState, m_method.Setpoints.CarrierFlow, UnitsTypes.mLMin, true));
            }//if method not null

            return sb.ToString();
        }

        /// <summary>
        /// Structured counterpart of ReportParameters that follows the same mode rules. It returns
        /// null when no method is held.
        /// </summary>
        public override Reporting.SectionType ReportParametersX()
        {
            if (this.m_method == null)
                return null;

            Reporting.SectionType section = new Reporting.SectionType();

            section.ID = "MINI TD";
            section.Name = u18N.MiniSampleStation;
            List<Reporting.ParameterType> parameters = new List<Reporting.ParameterType>();

            if (m_method.Setpoints.OperationMode == MSSOperationModeEnum.Sample)
            {
                // A null unit plus localized Enabled/Disabled text stands in for the on/off
                // formatting used in the text report.
                parameters.Add(new Reporting.ParameterType(u18N.MSS_Sampling, (string)null, (m_method.Setpoints.EnableSample) ? u18N.CR_Enabled : u18N.CR_Disabled));
                parameters.Add(new Reporting.ParameterType(u18N.MSS_LeakDetection, (string)null, (m_method.Setpoints.EnableLeakDetection) ? u18N.CR_Enabled : u18N.CR_Disabled));

                if (m_method.Setpoints.EnableSample)
                {
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_SamplingFlow, UnitsTypes.mLMin, this.m_method.Setpoints.SamplingFlow));
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_SamplingTime, UnitsTypes.Minutes, this.m_method.Setpoints.SamplingTime));
                }
            }

            if (m_method.Setpoints.OperationMode == MSSOperationModeEnum.Sample ||
                    m_method.Setpoints.OperationMode == MSSOperationModeEnum.Prepare)
            {
                parameters.Add(new Reporting.ParameterType(u18N.MSS_Purging, (string)null, (this.m_method.Setpoints.EnablePurge) ? u18N.CR_Enabled : u18N.CR_Disabled));
                if (this.m_method.Setpoints.EnablePurge)
                {
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_PurgingFlow, UnitsTypes.mLMin, this.m_method.Setpoints.PurgeFlow));
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_PurgingTime, UnitsTypes.Minutes, this.m_method.Setpoints.PurgeTime));
                }

                parameters.Add(new Reporting.ParameterType(u18N.MSS_Pressurizing, (string)null, (this.m_method.Setpoints.EnablePressurize) ? u18N.CR_Enabled : u18N.CR_Disabled));
                parameters.Add(new Reporting.ParameterType(u18N.MSS_PressurizingTime, UnitsTypes.Minutes, this.m_method.Setpoints.PressurizeTime));
                        
                // The tube ramp goes into a nested temperature subsection rather than the
                // parameter list, so in Condition mode the section has no subsections.
                section.Section = new Reporting.SectionType[] { Reporting.SectionType.MakeTemperatureSection(this.m_method.Setpoints.TubeTemp) };
                section.Section[0].Name = u18N.MSS_TubeTemp;

                parameters.Add(new Reporting.ParameterType(u18N.MSS_Cleaning, (string)null, (this.m_method.Setpoints.EnableClean) ? u18N.CR_Enabled : u18N.CR_Disabled));

                if (this.m_method.Setpoints.EnableClean)
                {
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_CleaningFlow, UnitsTypes.mLMin, this.m_method.Setpoints.CleaningFlow));
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_CleaningTime, UnitsTypes.Minutes, this.m_method.Setpoints.CleaningTime));
                    parameters.Add(new Reporting.ParameterType(u18N.MSS_CleaningTemp, UnitsTypes.Celsius, this.m_method.Setpoints.CleaningTemp));
                }
            }
            if (m_method.Setpoints.OperationMode == MSSOperationModeEnum.Condition)
            {
                parameters.Add(new Reporting.ParameterType(u18N.MSS_ConditioningFlow, UnitsTypes.mLMin, this.m_method.Setpoints.ConditionFlow));
                parameters.Add(new Reporting.ParameterType(u18N.MSS_ConditioningTime, UnitsTypes.Minutes, this.m_method.Setpoints.ConditionTime));
                parameters.Add(new Reporting.ParameterType(u18N.MSS_ConditioningTemp, UnitsTypes.Celsius, this.m_method.Setpoints.ConditionTemp));
            }
                    
            // These on/off parameters are added in every mode, matching the last three lines of
            // the text report.
            parameters.Add(Reporting.ParameterType.ParameterOnOff(u18N.MSS_XferLineTemp, m_method.Setpoints.XferLineState, m_method.Setpoints.XferLineTemp, UnitsTypes.Celsius));
            parameters.Add(Reporting.ParameterType.ParameterOnOff(u18N.MSS_ValveBoxTemp, m_method.Setpoints.ValveBoxState, m_method.Setpoints.ValveBoxTemp, UnitsTypes.Celsius));
            parameters.Add(Reporting.ParameterType.ParameterOnOff(u18N.MSS_CarrierGasFlow, m_method.Setpoints.CarrierFlowState, m_method.Setpoints.CarrierFlow, UnitsTypes.mLMin));

            // The list is converted to an array only after every mode branch has added its
            // entries.
            section.Parameter = parameters.ToArray();

            return section;

        }

        private OnOffState BooleanToOnOffState(bool state)
        {
            if (state)
                return OnOffState.On;
            else
                return OnOffState.Off;
        }

        /// <summary>
        /// Prints model, firmware revision and manufacturing ID with no unit; when no fixed info is
        /// held, the result is an empty string.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder();

            if (m_fixedConfig != null)
            {
                sb.AppendLine(u18N.MiniSampleStation);

                sb.AppendLine(Format_One_Param(u18N.CR_Model, this.m_fixedConfig.Model, null));
                sb.AppendLine(Format_One_Param(u18N.CR_FirmwareRev, this.m_fixedConfig.FirmwareRev, null));
                sb.AppendLine(Format_One_Param(u18N.MSS_ManufacturingID, this.m_fixedConfig.ManufacturingID, null));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns null when no fixed info is held, so callers must handle a missing section.
        /// </summary>
        public override Reporting.SectionType GCConfigurationParametersX()
        {
            Reporting.SectionType section = null;

            if (m_fixedConfig != null)
            {
                section = new Reporting.SectionType();
                section.ID = "MINISAMPLESTATION";
                section.Name = u18N.MiniSampleStation;
                // Parameter names here are the literal resource key strings, not the localized
                // text used in GCConfigurationParameters.
                section.Parameter = new Reporting.ParameterType[] { new Reporting.ParameterType("CR_Model", this.m_fixedConfig.Model),
                                                                       new Reporting.ParameterType("CR_FirmwareRev", this.m_fixedConfig.FirmwareRev),
                                                                       new Reporting.ParameterType("MSS_ManufacturingID", this.m_fixedConfig.ManufacturingID)};
            }

            return section;
        }

        #endregion

        #region signal selection
        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            // The station offers no signal sources, so no tree is built.
            return null;
        }
        #endregion

        #region properties

        /// <summary>
		/// Method Read-Write property
		/// </summary>
		public MSSMethod Method
		{
			get { return this.m_method; }
			set { this.m_method = value; }
		}

		/// <summary>
		/// VariableConfig Read-Write property
		/// </summary>
		public VariableConfigurationMSS VariableConfig
		{
			get { return this.m_variableConfig; }
			set { this.m_variableConfig = value; }
		}

		/// <summary>
		/// FixConfig Read-only property
		/// </summary>
		public MSSInfo FixConfig
		{
			// There is no setter, so the fixed info can change only through ImportFromContract.
			get { return this.m_fixedConfig; }
		}
        #endregion

        #region Consistency Checking

		/// <summary>
		/// Reports an error only when exactly one side has a station. For example, a method
		/// configuration with a station compared against a GC configuration without one adds
		/// GasChromatograph.CantChange to the result and writes a line showing yes for the method
		/// and no for the GC.
		/// </summary>
		public static int CheckConsistency(GC_ConfigurationFixed methodConfigF, VariableConfiguration methodConfigV, GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report)
		{
			int ret = 0;
			StringBuilder sb = new StringBuilder();

			// error- only one mini TD is true
			if ((methodConfigF.MSS == null && gcConfigF.MSS != null) ||
				(methodConfigF.MSS != null && gcConfigF.MSS == null))
			{
				// The trace records which side has the station, independent of the localized
				// report.
				tsGC.TraceEvent(TraceEventType.Information, 1, string.Format("...CheckMSSConsistency, MSS not consistent, MethodConfigFixed Exists: {0}, GCConfigFixed Exists: {1}",
                                                                                                            methodConfigF.MSS != null, 
                                                                                                            gcConfigF.MSS != null));
				sb.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.MiniSampleStation + " " + u18N.PRESENT,
																					methodConfigF.MSS != null ? u18N.YES : u18N.NO,
																					gcConfigF.MSS != null ? u18N.YES : u18N.NO,
																					null));
				ret += GasChromatograph.CantChange;
			}

			// now construct error message if any issues found
			if(ret > 0)
			{
				// The station heading is inserted only after the problem lines are known, so the
				// caller's report gets a titled block only when the sum is positive.
				sb.Insert(0, u18N.MiniSampleStation + Environment.NewLine);
				report.AppendLine(sb.ToString());
			}

			return ret;
		}

		#endregion

        #region Rapid Control 
		/// <summary>
		/// Reads one setpoint addressed by path segments. idItems[0] is not examined, idItems[1]
		/// names the part and idItems[2] the item; for example {x, "tube", "setpoint"} returns the
		/// initial value of the tube ramp. Double.MinValue means the path was not recognised or no
		/// method is held, since a NullReferenceException is caught and falls through to that
		/// value.
		/// </summary>
		public double GetDriverItem(string[] idItems)
		{
			try
			{
				// The three-segment minimum guards the idItems[2] reads below.
				if (idItems.Length < 3)
					return Double.MinValue;

				switch (idItems[1])
				{
				case "tube":							// MiniSST.Tube
					switch (idItems[2])
					{
					case "state":
						// On/off states are returned as 1 or 0.
						return this.m_method.Setpoints.TubeState == OnOffState.On ? 1 : 0;
					case "setpoint":
						return this.m_method.Setpoints.TubeTemp.InitialValue;
					}
					break;
				case "xferline":							// MiniSST.XferLine
					switch (idItems[2])
					{
					case "state":
						return this.m_method.Setpoints.XferLineState == OnOffState.On ? 1 : 0;
					case "setpoint":
						return this.m_method.Setpoints.XferLineTemp;
					}
					break;
				case "valvebox":							// MiniSST.ValveBox
					switch (idItems[2])
					{
					case "state":
						return this.m_method.Setpoints.ValveBoxState == OnOffState.On ? 1 : 0;
					case "setpoint":
						return this.m_method.Setpoints.ValveBoxTemp;
					}
					break;
				case "sampling":							// MiniSST.Sampling
					// Sampling needs exactly four segments with "f" as the third. For example, {x,
					// "sampling", "f", "state"} returns 1 when sampling is enabled.
					if (idItems[2] != "f" || idItems.Length != 4)
						return Double.MinValue;
					switch (idItems[3])
					{
					case "state":
						return this.m_method.Setpoints.EnableSample ? 1 : 0;
					case "setpoint":
						return this.m_method.Setpoints.SamplingFlow;
					}
					break;
				}
			}
			catch (NullReferenceException) { }
			return Double.MinValue;
		}

		/// <summary>
		/// Only the "tube"/"ramp" path is recognised; the ramp is returned as text through both the
		/// out value and the return value. Any other path, a short array inside the try, or a
		/// missing method leaves the empty string.
		/// </summary>
		public string GetDriverItem(string[] idItems, out string itemValue)
		{
			itemValue = string.Empty;
			if (idItems[1] != "tube")
				return itemValue;

			try
			{
				switch (idItems[2])
				{
				case "ramp":
					itemValue = Utility.RampToString(this.m_method.Setpoints.TubeTemp);
					break;
				}
			}
			catch (IndexOutOfRangeException) { }
			catch (NullReferenceException) { }
			return itemValue;
		}

		/// <summary>
		/// Mirror of the numeric GetDriverItem. Any nonzero value turns a state On, so 0.5 means
		/// On. Unknown paths, too few segments or a missing method change nothing, and the
		/// NullReferenceException is swallowed without notice.
		/// </summary>
		public void SetDriverItem(string[] idItems, double value)
		{
			try
			{
				if (idItems.Length < 3)
					return;

				switch (idItems[1])
				{
				case "tube":							// MiniSST.Tube
					switch (idItems[2])
					{
					case "state":
						this.m_method.Setpoints.TubeState = value != 0 ? OnOffState.On : OnOffState.Off;
						break;
					case "setpoint":
						this.m_method.Setpoints.TubeTemp.InitialValue = value;
						break;
					}
					break;
				case "xferline":							// MiniSST.XferLine
					switch (idItems[2])
					{
					case "state":
						this.m_method.Setpoints.XferLineState = value != 0 ? OnOffState.On : OnOffState.Off;
						break;
					case "setpoint":
						this.m_method.Setpoints.XferLineTemp = value;
						break;
					}
					break;
				case "valvebox":							// MiniSST.ValveBox
					switch (idItems[2])
					{
					case "state":
						this.m_method.Setpoints.ValveBoxState = value != 0 ? OnOffState.On : OnOffState.Off;
						break;
					case "setpoint":
						this.m_method.Setpoints.ValveBoxTemp = value;
						break;
					}
					break;
				case "sampling":							// MiniSST.Sampling
					// Here the length check comes before the "f" test, which also protects the
					// idItems[3] access.
					if (idItems.Length != 4 || idItems[2] != "f")
						return;
					switch (idItems[3])
					{
					case "state":
						this.m_method.Setpoints.EnableSample = (value == 0 ? false : true);
                        break;
					case "setpoint":
						this.m_method.Setpoints.SamplingFlow = value;
						break;
					}
					break;
				}
			}
			catch (NullReferenceException) { }
		}

		/// <summary>
		/// Replaces the tube ramp with one parsed from text; all other paths are ignored.
		/// </summary>
		public void SetDriverItem(string[] idItems, string itemValue)
		{
			if (idItems[1] != "tube")
				return;

			try
			{
				switch (idItems[2])
				{
				case "ramp":
					RampControl ramp = Utility.StringToRamp(itemValue); // convert to method ramp
					// The parsed ramp takes its on/off state from the current tube state before it
					// replaces the old ramp, so setting a ramp does not switch the tube on or off.
					ramp.State = this.m_method.Setpoints.TubeState;		// set timed ramp active according to instrument
					this.m_method.Setpoints.TubeTemp = ramp;    
					break;
				}
			}
			catch (IndexOutOfRangeException) { }
			catch (NullReferenceException) { }
		}
        #endregion

        #region Modify Method 
        /// <summary>
        /// Subtracts the station's carrier flow from the first inlet's total-flow setpoint. Each
        /// call subtracts again, so with a total of 50 and a carrier flow of 10, one call leaves 40
        /// and a second call leaves 30. A method must be held, because only the GC and inlet
        /// references are checked here.
        /// </summary>
        public void UpdateTotalFlow()
        {
            // adjust inlet total flow setpoint
            if (!(this.m_theGC == null) && 
                !(this.m_theGC.Inlets == null) && 
                this.m_theGC.Inlets.Length > 0) 
            {
                    this.m_theGC.Inlets[0].Method.Setpoints.TotalFlow -= this.m_method.Setpoints.CarrierFlow;
            }
        }
        #endregion 

        #endregion
    }
}
