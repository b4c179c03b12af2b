using System;
using System.Collections.Generic;
using System.Text;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// GC component that manages QQQ gases
    /// </summary>
    public class QQQEpc : GCGasSource
    {
        #region Data and ctor

        /// <summary>
        /// the configuration we were built on
        /// </summary>
        protected PoP_DeviceInfo m_fixedConfig;

        /// <summary>
        /// saved off configuration details
        /// </summary>
        protected ChannelType m_QQQInfo;

        /// <summary>
        /// variable config of the method
        /// </summary>
        protected QQQMethod m_QQQMethod;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="id">identifies which gas this is</param>
        /// <param name="fixedConfig">base config read from HW</param>
        /// <param name="variableConfig">configuration details</param>
        public QQQEpc(
            int id,
            PoP_DeviceInfo fixedConfig,
            ChannelType variableConfig)
            : base(id, string.Empty)
        {
            // Type is fixed at construction; the base constructor gets an empty name because
            // Description supplies the display text.
            m_type = DeviceTypeID.QQQQuad;            

            m_fixedConfig = fixedConfig;
            m_QQQInfo = variableConfig;
        }
        #endregion
        #region Contract Conversions
        /// <summary>
        /// Exports this gas to the configuration contract (used on read of GC
        /// to provide current info)
        /// </summary>
        /// <param name="config">must be new config</param>
        public override void ExportToContract(GC_Configuration config)
        {
            // Overwrites whatever QQQ entries the config already holds, which is why the config
            // passed in must be new.
            config.Fixed.QQQ = m_fixedConfig;
            config.Variable.QQQ = m_QQQInfo;
        }

        /// <summary>
        /// generate a Method from this object (done in editor)
        /// </summary>
        /// <param name="method">the build object to create</param>
        public override void ExportToContract(Method method)
        {
            if (method != null && method.GC != null)
            {
                // Stores the reference to the method object held here, so a null m_QQQMethod
                // clears the QQQ section of the exported method.
                method.GC.QQQ = m_QQQMethod;
            }
        }

        /// <summary>
        /// Imports the configuration  -- should only be done on new gases from
        /// reading a GC display
        /// </summary>
        /// <param name="config">gc configuration to import</param>
        public override void ImportFromContract(GC_Configuration config)
        {
            m_fixedConfig = config.Fixed.QQQ;
            m_QQQInfo = config.Variable.QQQ;
        }

        /// <summary>
        /// generates state from the method -- this is done after component is created
        /// and before editing
        /// </summary>
        /// <param name="method">GC configuration being worked on</param>
        public override void ImportFromContract(Method method)
        {
             if (method != null && method.GC != null)
            {
                // A method without a GC section leaves the previous m_QQQMethod in place; report,
                // audit and Readiness code assume this was set first.
                m_QQQMethod = method.GC.QQQ;
            }
        }
        #endregion

        /// <summary>
        /// gets descriptive string from GCGasSource description
        /// </summary>
        /// <returns>device description</returns>
        public override string ToString()
        {
            return Description(0);
        }

        /// <summary>
        /// create paremeters for report
        /// </summary>
        /// <returns>report parameters</returns>
        public override SectionType ReportParametersX()
        {
            SectionType st = new SectionType();
            List<ParameterType> lp = new List<ParameterType>();

            st.ID = "QQQEPC";
            st.Name = Description(0);

            // Reading m_QQQMethod without a null check means ReportParametersX must only run after
            // a method has been imported.
            lp.Add(ParameterType.ParameterOnOff(
                "QQQ_HeQuenchGas",
                m_QQQMethod.StateHe,
                m_QQQMethod.FlowHe,
                UnitsTypes.ml_min));

            ParameterType pt = ParameterType.ParameterOnOff(
                "QQQ_N2ArCollisionGas",
                m_QQQMethod.StateN2Ar,
                m_QQQMethod.FlowN2Ar,
                UnitsTypes.ml_min);
            

            // With no configured collision gas the generic N2/Ar label and ID stay; otherwise both
            // the name and ID switch to the gas-specific form.
            if (m_QQQInfo != null && m_QQQInfo.Gas != GasID.GASNONE)
            {
                pt.Name = string.Format(
                    u18N.QQQ_xxxCollisionGas,
                    GCLists.GasIds.Display(m_QQQInfo.Gas));
                pt.ID = "QQQ_xxxCollisionGas";
            }
            lp.Add(pt);

            GasChromatograph.ListAccumulate(lp, ReportDeterminesReadinessX(
                m_QQQMethod.DeterminesReadiness));

            st.Parameter = lp.ToArray();

            return st;
        }

        /// <summary>
        /// returns pieces of audit trail
        /// </summary>
        /// <param name="other">other object to compare with</param>
        /// <returns>array of diffs</returns>
        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // A different component type falls back to the base comparison instead of comparing
            // QQQ fields.
            if (!(other is QQQEpc)) return base.GetAuditTrail(other);

            var rc = new List<AuditTrailEntryType>();

            QQQEpc qother = other as QQQEpc;

            string name = Description(0);
            GasChromatograph.ListAccumulate(rc, AuditTrailEntryType.CompareOnOffSetpoints(
                name + " " + u18N.QQQ_HeQuenchGas,
                m_QQQMethod.StateHe, m_QQQMethod.FlowHe,
                qother.m_QQQMethod.StateHe, qother.m_QQQMethod.FlowHe,
                UnitsTypes.ml_min));

            // Collision gas comparison takes both config and method, since the gas identity lives
            // in the config while state and flow live in the method.
            GasChromatograph.ListAccumulate(rc, AuditTrailEntryType.CompareCollisionGases(
                name,
                m_QQQInfo,
                m_QQQMethod,
                qother.m_QQQInfo,
                qother.m_QQQMethod));

            GasChromatograph.ListAccumulate(rc, AuditTrailEntryType.CompareBoolSetpoints(
                name + " " + u18N.DETERMINES_READINESS,
                m_QQQMethod.DeterminesReadiness,
                qother.m_QQQMethod.DeterminesReadiness));

            return rc;
        }

        /// <summary>
        /// gets what to report about QQQs
        /// </summary>
        /// <returns>formatted value</returns>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Description(0));
            sb.AppendLine(FormatOnOffValEx(
                "  " + ChannelName(0),
                m_QQQMethod.StateHe,
                m_QQQMethod.FlowHe,
                UnitsTypes.ml_min,
                true));
            sb.AppendLine(FormatOnOffValEx(
                "  " + ChannelName(1),
                m_QQQMethod.StateN2Ar,
                m_QQQMethod.FlowN2Ar,
                UnitsTypes.ml_min,
                true));

            ReportDeterminesReadiness(m_QQQMethod.DeterminesReadiness, ref sb);

            return sb.ToString();
        }
        /// <summary>
        /// gets config params as string
        /// </summary>
        /// <returns>same as ToString</returns>
        public override string GCConfigurationParameters()
        {
            return ToString();
        }

        #region GCGasSource overrides

        /// <summary>
        /// 2 channels -- He Quench He, N2/Ar
        /// </summary>
        public override int NumberOfChannels
        {
            get { return 2; }
        }

        /// <summary>
        /// set the state of a channel
        /// </summary>
        /// <param name="channel">channel 0 or 1</param>
        /// <param name="state">state to set, only off or on, not auto, is legal</param>
        public override void SetState(int channel, OnOffState state)
        {
            // Auto is rejected because a QQQ channel is only ever off or on; unknown channels are
            // ignored silently.
            if (m_QQQMethod == null || state == OnOffState.Auto) return;
            switch (channel)
            {
                case 0:
                    m_QQQMethod.StateHe = state;
                    break;
                case 1:
                    m_QQQMethod.StateN2Ar = state;
                    break;
            }
        }

        /// <summary>
        /// the state of a particular channel
        /// </summary>
        /// <param name="channel">channel of interest</param>
        /// <returns>state of the channel</returns>
        public override OnOffState GetState(int channel)
        {
            if (m_QQQMethod != null)
            {
                switch (channel)
                {
                    case 0:
                        return m_QQQMethod.StateHe;
                    case 1:
                        return m_QQQMethod.StateN2Ar;
                }
            }
            // Auto doubles as "no value" when no method is loaded or the channel is outside 0..1.
            return OnOffState.Auto;
        }

        /// <summary>
        /// validate channel within QQQ
        /// </summary>
        /// <param name="channel">channel to be verified</param>
        public void VerifyChannel(int channel)
        {
            if (channel < 0 || channel >= NumberOfChannels)
            {
                throw new ArgumentOutOfRangeException("QQQ channels must be 0..1 -- channel requested was: " +channel);
            }
        }

        /// <summary>
        /// gets gas used by the channel
        /// </summary>
        /// <param name="channel">channel of interest</param>
        /// <returns>gas used by the channel</returns>
        public override GasID Gas(int channel)
        {
            // Throws for channels outside 0..1 before the null check, so a bad channel fails even
            // with no config.
            VerifyChannel(channel);
            if (m_QQQInfo != null)
            {
                switch (channel)
                {
                    case 0:
                        // Channel 0 is always helium; only channel 1 reads its gas from config.
                        return GasID.HE;
                    case 1:
                        return m_QQQInfo.Gas;
                }
            }
            return GasID.GASNONE; 
        }

        /// <summary>
        /// sets the gas used by a channel (only the N2/Ar is settable)
        /// </summary>
        /// <param name="id">gas to set (only N2 and Ar are allowed)</param>
        /// <param name="channel">channel to be set (only 1 is allowed)</param>
        public override void SetGas(GasID id, int channel)
        {
            VerifyChannel(channel);
            if (m_QQQInfo == null) return;
            switch(channel){
                case 1:
                    // Any gas other than N2 or AR is dropped without error, and requests for
                    // channel 0 are ignored.
                    if (id == GasID.N2 || id == GasID.AR)
                    {
                        m_QQQInfo.Gas = id;
                    }
                    break;
            }
        }

        /// <summary>
        /// generates a section for report layout
        /// </summary>
        /// <returns>section type</returns>
        public override SectionType GCConfigurationParametersX()
        {
            SectionType rc = new SectionType();
            rc.ID = "QQQ";
            rc.Name = u18N.QQQ_Description;
            return rc;
        }

        /// <summary>
        /// gets description of channel -- is only name for tree
        /// </summary>
        /// <param name="channel">ignored</param>
        /// <returns>device description</returns>
        public override string Description(int channel)
        {
            return u18N.QQQ_Description;
        }

        /// <summary>
        /// provides unique name per channel
        /// </summary>
        /// <param name="channel">channel of interest</param>
        /// <returns>name</returns>
        public override string ChannelName(int channel)
        {
            VerifyChannel(channel);
            switch (channel)
            {
                case 0:
                    return u18N.QQQ_HeQuenchGas;
                case 1:
                    if (m_QQQInfo != null && m_QQQInfo.Gas != GasID.GASNONE)
                    {
                        // Named after the configured gas when one is set, for example "N2", so the
                        // same channel label follows the hardware.
                        return string.Format(u18N.QQQ_xxxCollisionGas, GCLists.GasIds.Display(m_QQQInfo.Gas));
                    }
                    return u18N.QQQ_N2ArCollisionGas;
            }
            return string.Empty;
        }

        /// <summary>
        /// gets connection id for channel but QQQ doesn't have these things
        /// </summary>
        /// <param name="channel">channel to be verified</param>
        /// <returns>none</returns>
        public override PneumaticConnectionEnum ConnectionId(int channel)
        {
            VerifyChannel(channel);
            return PneumaticConnectionEnum.None;
        }

        /// <summary>
        /// gets the flow range for input
        /// </summary>
        /// <param name="channel">channel of interest</param>
        /// <returns>flow range of the channel</returns>
        public override ValueRange FlowRange(int channel)
        {
            VerifyChannel(channel);
            switch (channel)
            {
                // Channel 0 allows 0.5 to 4.0 ml/min and channel 1 allows 0.5 to 3.0; the defaults
                // below sit inside these ranges.
                case 0:  return new ValueRange(0.5, 4.0);
                case 1:  return new ValueRange(0.5, 3.0);
                default: return ValueRange.Empty;
            }
        }

        /// <summary>
        /// gets default value of flow setting
        /// </summary>
        /// <param name="channel">channel of interest</param>
        /// <returns>flow to put int GasInputs.FlowSetpoint</returns>
        public double DefaultFlowSetpoint(int channel)
        {
            VerifyChannel(channel);
            switch (channel)
            {
                // 2.25 is the midpoint of 0.5..4.0 and 1.50 is the midpoint of 0.5..3.0.
                case 0: return 2.25;
                case 1: return 1.50;
                default: return 0.0;
            }
        }

        /// <summary>
        /// set the ramp -- the mode must be constant flow (only constant flow is allowed)
        /// and whether the ramp is computed
        /// </summary>
        /// <param name="ramp">ramp arg to be set. It may have 0 state, indicating plate can set state</param>
        /// <param name="channel">channel to set</param>
        /// <param name="mode">must be column flow mode constant flow</param>
        public override void SetRamp(RampControl ramp, int channel, ColumnFlowModeEnum mode)
        {
            VerifyChannel(channel);
            if (mode != ColumnFlowModeEnum.ConstantFlow)
            {
                throw new ArgumentException("QQQEpc.SetRamp must have Constant Flow mode");
            }
            if (ramp == null)
            {
                throw new ArgumentException("QQQEpc.SetRamp cannot use a null ramp");
            }

            // An Auto ramp state keeps the channel's current state; note this writes back into the
            // caller's ramp object.
            if (ramp.State == OnOffState.Auto)
            {
                ramp.State = GetState(channel);
            }

            if (m_QQQMethod != null)
            {
                switch (channel)
                {
                    case 0:
                        m_QQQMethod.StateHe = ramp.State;
                        // Only the initial value is kept, since the QQQ has a single flow setpoint
                        // per channel and no ramp rates.
                        m_QQQMethod.FlowHe = ramp.InitialValue;
                        break;
                    case 1:
                        m_QQQMethod.StateN2Ar = ramp.State;
                        m_QQQMethod.FlowN2Ar = ramp.InitialValue;
                        break;
                }
            }
        }

        /// <summary>
        /// get a ramp for a channel (only constant flow mode allowed)
        /// </summary>
        /// <param name="channel">channelto get the ramp for</param>
        /// <param name="mode">ignored (always set to constant flow</param>
        /// <returns>object containing the parameters</returns>
        public override RampControl GetRamp(int channel, ref ColumnFlowModeEnum mode)
        {
            VerifyChannel(channel);
            
            // The mode is forced to constant flow so a round trip through SetRamp never fails its
            // mode check.
            mode = ColumnFlowModeEnum.ConstantFlow;
            RampControl rc = new RampControl();

            if (m_QQQMethod != null)
            {
                switch (channel)
                {
                    case 0:
                        rc.State = m_QQQMethod.StateHe;
                        rc.InitialValue = m_QQQMethod.FlowHe;
                        break;
                    case 1:
                        rc.State = m_QQQMethod.StateN2Ar;
                        rc.InitialValue = m_QQQMethod.FlowN2Ar;
                        break;
                }
            }

            return rc;
        }

        /// <summary>
        /// qqq has no pressure measurements
        /// </summary>
        /// <param name="channel">channel of interest</param>
        /// <returns>never returns</returns>
        public override double GetPressure(int channel)
        {
            throw new NotImplementedException("QQQ does not support pressure.");
        }

        /// <summary>
        /// set up the signals for this compent
        /// </summary>
        /// <returns>signal tree</returns>
        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            // The signal tree needs some module id; FIDFID is used for both the tree root and
            // every QQQ counts node.
            SignalSourceModuleID modID = SignalSourceModuleID.FIDFID; // this id has to be something!
            var branches = new List<GTreeNode<SignalSourceInfo>>();
            // Two channels give four branches: a flow node and a counts node for each, with P3
            // carrying the channel index.
            for (uint ich = 0; ich < 2; ich++)
            {
                string s;

                s = string.Format("{0} {1}", ChannelName((int)ich), GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.FLOW));
                branches.Add(GasChromatograph.CreateFlowTree(s, modID, ich));

                s = string.Format("{0} {1}", ChannelName((int)ich), GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.QQQ));
                branches.Add(new GTreeNode<SignalSourceInfo>()
                {
                    Text = string.Format("{0}: {1}", s, GCLists.SignalIds.Display(SignalSourceSignalID.QQQ_Counts)),
                    Item = new SignalSourceInfo
                    {
                        P0 = SignalSourceModuleID.FIDFID,
                        P1 = SignalSourceSubSystemID.QQQ,
                        P2 = SignalSourceSignalID.QQQ_Counts,
                        P3 = ich,
                    }
                });
            }
            return new GTreeNode<SignalSourceInfo>()
            {
                Text = GCLists.SignalModuleIds.Display(modID),
                Branches = branches
            };
        }
        #endregion

        /// <summary>
        /// readiness determination
        /// </summary>
        public bool Readiness
        {
            // No null check: reading or writing this before a method is imported throws.
            get { return m_QQQMethod.DeterminesReadiness; }
            set { m_QQQMethod.DeterminesReadiness = value; }
        }

        /// <summary>
        /// used by driver to map channel IDs
        /// only the first character of the id is used:
        /// "0", "h" or "q" is channel 0 (He quench)
        /// "1", "n" or "c" is channel 1 (collision gas)
        /// </summary>
        /// <param name="id">item id, only care about first char</param>
        /// <returns>0..1 or -1 if bad id</returns>
        public static int QQQChannel(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return -1;
            }

            // Only the first character counts, so "he" and "h" both map to 0 and "collision" maps
            // to 1; matching is case-sensitive.
            switch (id.Substring(0, 1))
            {
                case "0":
                case "h":
                case "q":
                    return 0;
                case "1":
                case "n":
                case "c":
                    return 1;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// driver -- get flow setpoint or state of a QQQ channel
        /// idItems: 1 channel (see QQQChannel), 2 "f", 3 "setpoint" or "state"
        /// </summary>
        /// <param name="idItems">idenifying items</param>
        /// <returns>value, or double.MinValue on error</returns>
        public override double GetDriverItem(string[] idItems)
        {
            try
            {
                // Index 0 of idItems is never read here; it is presumably the component selector
                // used before dispatch.
                int channel = QQQChannel(idItems[1]);
                if (channel < 0)
                {
                    return double.MinValue;
                }

                ColumnFlowModeEnum mode = ColumnFlowModeEnum.ConstantFlow;
                RampControl rc = GetRamp(channel, ref mode);

                switch (idItems[2])
                {
                    case "f": // ignore mode -
                        switch (idItems[3])
                        {
                            case "setpoint":
                                return rc.InitialValue;
                            case "state":
                                // State is returned as 1 for on and 0 for off or auto.
                                return rc.State == OnOffState.On ? 1 : 0;
                        }
                        break;
                }
            }
            catch (NullReferenceException) { }
            catch (IndexOutOfRangeException) { }

            return double.MinValue;
        }

        /// <summary>
        /// driver method to get string items -- only gas
        /// </summary>
        /// idItems: 1, qqq channel
        /// 2: gas
        /// <param name="idItems">identification of item being get</param>
        /// <param name="itemValue">value to be returned</param>
        /// <returns>the item value</returns>
        public override string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;
            try
            {
                int channel = QQQChannel(idItems[1]);
                if (channel < 0)
                {
                    return itemValue;
                }

                switch (idItems[2])
                {
                    case "gas":
                        // Returns the enum name of the gas, for example channel 0 always gives
                        // "HE".
                        itemValue = Gas(channel).ToString();
                        break;

                }
            }
            catch (NullReferenceException) { }
            catch (IndexOutOfRangeException) { }

            return itemValue;
        }

        /// <summary>
        /// driver set method for flow setpoint or state
        /// idItems 1 qqq channel (see QQQChannel)
        /// 2 f -- see getdriveritem above 
        /// 3 "setpoint" or "state"
        /// </summary>
        /// <param name="idItems">item being set</param>
        /// <param name="value">value to be set</param>
        public override void SetDriverItem(string[] idItems, double value)
        {
            try
            {
                int channel = QQQChannel(idItems[1]);
                if (channel < 0)
                {
                    return;
                }

                ColumnFlowModeEnum mode = ColumnFlowModeEnum.ConstantFlow;
                RampControl rc = GetRamp(channel, ref mode);

                switch (idItems[2])
                {
                    case "f":
                        switch (idItems[3])
                        {
                            case "setpoint":
                                rc.InitialValue = value;
                                break;
                            case "state":
                                // Any nonzero value turns the channel on; exactly 0.0 turns it
                                // off.
                                rc.State = (value == 0.0) ? OnOffState.Off : OnOffState.On;
                                break;
                            default:
                                return;
                        }
                        // The ramp is read, one field changed and written back so the other field
                        // keeps its current value.
                        SetRamp(rc, channel, mode);
                        break;
                }
            }
            catch (NullReferenceException) { }
            catch (IndexOutOfRangeException) { }

        }

        /// <summary>
        /// Consistency Check between method and config
        /// just checks gas if QQQ is in both
        /// fatal error is have method, don't have config
        /// </summary>
        /// <param name="methodConfigF">config in methods</param>
        /// <param name="methodConfigV">config in methods</param>
        /// <param name="gcConfigF">config on GC</param>
        /// <param name="gcConfigV">config on GC</param>
        /// <param name="report">add report text</param>
        /// <returns>nonzero if inconsistent</returns>
        public static int CheckConsistency(
            GC_ConfigurationFixed methodConfigF,
            VariableConfiguration methodConfigV,
            GC_ConfigurationFixed gcConfigF,
            VariableConfiguration gcConfigV,
            StringBuilder report)
        {
            int rc = 0;

            // Ignoring gas differences still reports them, but they no longer count toward the
            // return value.
            bool ignoreGases = ((GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Gases) != 0);

            StringBuilder sb = new StringBuilder();

            bool method_is_QQQ = methodConfigF.QQQ != null && methodConfigF.QQQ.ConfiguredForGC;
            // A method without QQQ hardware is treated as having no gas, so gas mismatches are
            // only checked when the method has a QQQ.
            GasID method_qqq_id = method_is_QQQ && methodConfigV.QQQ != null ? methodConfigV.QQQ.Gas : GasID.GASNONE;

            bool gc_is_QQQ = gcConfigF.QQQ != null && gcConfigF.QQQ.ConfiguredForGC;
            GasID gc_qqq_id = gc_is_QQQ && gcConfigV.QQQ != null ? gcConfigV.QQQ.Gas : GasID.GASNONE;

            if (method_is_QQQ != gc_is_QQQ)
            {
                sb.AppendLine(string.Format(
                    u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                    u18N.PRESENT,
                    (method_is_QQQ ? u18N.YES : u18N.NO),
                    (gc_is_QQQ ? u18N.YES : u18N.NO),
                    null));
                // Presence differences add CantChange, which the caller treats as fatal; a gas
                // difference adds just 1.
                rc += GasChromatograph.CantChange;
            }

            if (method_is_QQQ && method_qqq_id != gc_qqq_id)
            {
                if (!ignoreGases)
                {
                    ++rc;
                }
                sb.AppendLine(string.Format(
                    u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                    u18N.QQQ_N2ArCollisionGas,
                    GCLists.GasIds.Display(method_qqq_id),
                    GCLists.GasIds.Display(gc_qqq_id),
                    null));
            }

            // Text is emitted only when rc is positive, so a gas difference ignored through the
            // settings gives no report line.
            if (rc > 0)
            {
                sb.Insert(0, u18N.QQQ_Description + Environment.NewLine);
                report.AppendLine(sb.ToString());
            }

            return rc;
        }
    }
}
