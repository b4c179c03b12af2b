/*
 * Serves as the base for the instrument's pneumatic supply modules. Subclasses supply per-channel
 * gas, pressure, ramp and on/off state, and this code builds on them to link channels to columns
 * and to answer a string-keyed driver interface. A driver key array passes through IsItemValid,
 * which checks the module number in element 1 against m_id and turns the channel letter in element
 * 2 into an index. GetDriverItem and SetDriverItem then dispatch on elements 3 and 4. A pressure
 * setpoint write goes to UpdatePneumatics and then to UpdateColumnFlow, which asks the column
 * model for the resulting flow and stores it as that column's initial flow setpoint.
 */
using System;
using System.Windows.Forms;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// abstract base class for all pneumatics sources in the instrument
    /// </summary>

    abstract public class GCGasSource : GCComponent 
    {
        #region Properties and Virtual Methods

        // The number of gas channels supported by this unit
        abstract public int NumberOfChannels { get; }

        // Gas in the specified channel
        abstract public GasID Gas(int channel);
        abstract public void SetGas(GasID id, int channel);

        // Abstract description of the pneumatic in the specified channel
        abstract public string Description(int channel);
        abstract public string ChannelName(int channel);

        // pressure set point of the specified channel
        abstract public double GetPressure(int channel);
        /// <summary>
        /// The mode argument works both ways: GetPressureAt seeds it with PressureMode and then
        /// reads back the mode the implementation reports before it treats the ramp as a pressure.
        /// </summary>
        abstract public RampControl GetRamp(int channel, ref  ColumnFlowModeEnum mode);
        abstract public void SetRamp(RampControl ramp, int channel,  ColumnFlowModeEnum mode);

        /// <summary>
        /// SetDriverItem calls this with On for any nonzero value and Off for zero.
        /// </summary>
        abstract public void SetState(int channel, OnOffState state);
        abstract public OnOffState GetState(int channel);

        public GCGasSource( int id, string name ) : base(id, name) {}
        #endregion

        // Maximum number of GCC ramps supported
        public static int MAX_PNEUMATIC_RAMPS = 3;

        #region Non Virtual Methods

        // Return the column channel connected to this pneumatics module
        public override int GetConnectedColumn(PneumaticConnectionEnum connectionId)
        {
            // Detector and None connections never feed a column, so they return -1 without
            // scanning.
            if( connectionId == PneumaticConnectionEnum.Detector || connectionId == PneumaticConnectionEnum.None )
                return -1;

            // The first column whose inlet connection matches wins, and the returned value is that
            // column's index into ColumnConfiguration.
            for( int i = 0; i < m_theGC.GCColumns.ColumnConfiguration.Length; i++)
            {
                if( connectionId == m_theGC.GCColumns.ColumnConfiguration[i].InletConnection )
                    return i;
            }
            return -1;
        }

        // Return the column gas
        public override GasID GetColumnGas(PneumaticConnectionEnum connectionId)
        {
            // When no channel of this module uses the connection, the result is the GasID with
            // value 0 and Gas is not called.
            int index = this.GetChannel(connectionId);
            return index < 0 ? 0 : this.Gas(index);        
        }

        /// <summary>
        /// Scans this module's channels in order and returns the first one whose ConnectionId
        /// equals conn, or -1 if none does.
        /// </summary>
        public int GetChannel( PneumaticConnectionEnum conn )
        {
            for( int i = 0; i < NumberOfChannels; i++ )
                if( conn == this.ConnectionId(i) )
                    return i;
            
            return -1;
        }

        // Update the column driver object and device, and UI display
        public void UpdateColumnFlow(int channel, double pressure)
        {
            // Get the connected column index, if any
            int column = this.GetConnectedColumn(this.ConnectionId(channel));
            // Only a column that is defined as capillary gets its flow recomputed; an unconnected
            // channel or any other column type is left unchanged.
            if( column < 0 || !GCColumn.IsDefinedColumnCapillary( m_theGC.GCColumns.ColumnConfiguration[column] ) )
                return;

            // Get the updated pneumatics for that configuration from the firmware
            Pneumatics pneumatics = m_theGC.GCColumns.GetPneumatics( column, 0.0, pressure, 'P' );

            // Update the driver so the device and display is updated
            m_theGC.GCColumns.ColumnMethod[column].Setpoints.Flow.InitialValue = pneumatics.Flow;
        }

        // Returns the actual flow of the column tha tis connected to this supply channel
        public double GetColumnFlow(int channel)
        {
            // Lookup the connected column
            int column = GetConnectedColumn( this.ConnectionId( channel ) );
            // Returns 0.0 when the channel feeds no capillary column, so callers cannot tell that
            // case from a real zero flow.
            if( column < 0 || !GCColumn.IsDefinedColumnCapillary( theGC.GCColumns.ColumnConfiguration[column] ) )
                return 0.0;

            // Query the flow from the server
            Pneumatics pneumatics = theGC.GCColumns.GetPneumatics( column, 0.0, 0.0, ' ' );
            return pneumatics.Flow;
        }

        /// <summary>
        /// Expects element 1 to be "1", "2" or "3", matching m_id 0, 1 or 2, and element 2 to be a
        /// channel letter. For example {x, "2", "b"} on a module with m_id 1 and three channels
        /// yields channel 1 and true. Element 0 is never read. A short array throws
        /// IndexOutOfRangeException, which the driver methods catch.
        /// </summary>
        protected bool IsItemValid(string[] idItems, out int channel)
        {
            channel = -1;
            switch (idItems[1])
            {
                case "1":
                    if (m_id != 0)
                        return false;
                    break;

                case "2":
                    if (m_id != 1)
                        return false;
                    break;

                case "3":
                    if (m_id != 2)
                        return false;
                    break;

                default:
                    return false;
            }

            // Item parse for this pneumatic, if not a member of this pneumatic, return false
            channel = ParseChannel(idItems[2]);
            // A letter past this module's channel count is rejected, for example "c" on a
            // two-channel module gives -1 and false.
            if (channel >= NumberOfChannels)
                channel = -1;
            return channel >= 0;
        }

        // Convert the chananel item into an index
        private int ParseChannel(string id)
        {
            // Maps "a", "b" and "c" to 0, 1 and 2, and anything else to -1, which IsItemValid
            // treats as invalid.
            switch (id)
            {
                case "a":
                    return 0;

                case "b":
                    return 1;

                case "c":
                    return 2;

                default:
                    break;
            }
            return -1;
        }
        #endregion

        # region Virtual Driver methods

        /// <summary>
        /// Answers only the "p" group, with "setpoint" returning the pressure and "state" encoded
        /// as 1.0 for On, 0.0 for Off and -1.0 otherwise. double.MinValue means the key is invalid
        /// or unsupported, and it is also returned when idItems is null or too short, because those
        /// exceptions are swallowed.
        /// </summary>
        public virtual double GetDriverItem(string[] idItems)
        {
            int channel;
            try
            {
                if (!IsItemValid(idItems, out channel))
                    return double.MinValue;

                switch (idItems[3])
                {
                    case "p":
                        switch (idItems[4])
                        {
                            case "setpoint":
                                return GetPressure(channel);
                            case "state":
                                switch (this.GetState(channel))
                                {
                                    case OnOffState.Off:
                                        return 0.0;
                                    case OnOffState.On:
                                        return 1.0;
                                    default:
                                        return -1.0;
                                }
                        }
                        break;

                    default:
                        break;
                }

            }
            catch (NullReferenceException) { }
            catch (IndexOutOfRangeException) { }

            return double.MinValue;
        }

        /// <summary>
        /// Handles only the "gas" item and returns the gas enum's name. Any other key, an invalid
        /// key or a swallowed exception gives an empty string. The return value and itemValue are
        /// always the same string.
        /// </summary>
        public virtual string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;
            int channel;
            try
            {
                if (!IsItemValid(idItems, out channel))
                    return itemValue;

                switch (idItems[3])
                {
                    case "gas":
                        itemValue = this.Gas(channel).ToString();
                        break;

                    default:
                        break;
                }

            }
            catch (NullReferenceException) { }
            catch (IndexOutOfRangeException) { }

            return itemValue;
        }

        /// <summary>
        /// A pressure setpoint is applied to the module first and then carried to the connected
        /// column's flow. Invalid keys and null or short arrays are ignored without any error.
        /// </summary>
        public virtual void SetDriverItem(
            string[] idItems,
            double value)
        {
            try
            {
                int channel;
                if (!IsItemValid(idItems, out channel))
                    return;

                switch (idItems[3])
                {
                    case "p":
                        switch (idItems[4])
                        {
                            case "setpoint":
                                // Only Pin is assigned here; every other field of the Pneumatics
                                // object keeps its default value.
                                Pneumatics nextState = new Pneumatics();
                                nextState.Pin = value;
                                this.UpdatePneumatics(nextState, channel);

                                // If its a channel that can be mapped to a capillary column, then update the column too
                                this.UpdateColumnFlow(channel, value);

                                break;
                            case "state":
                                // Any nonzero value, including negatives or fractions such as 0.5,
                                // switches the channel on.
                                this.SetState(channel, value != 0.0 ? OnOffState.On : OnOffState.Off);
                                break;

                            default:
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (NullReferenceException) { }
            catch (IndexOutOfRangeException) { }
        }

        /// <summary>
        /// The ramp is read as a pressure only in a constant or ramped pressure mode, or in flow
        /// mode with pneumatics off. Any other mode gives 0.0.
        /// </summary>
        public virtual double GetPressureAt(int channel, double atTime)
        {
            ColumnFlowModeEnum mode = ColumnFlowModeEnum.PressureMode;
            RampControl ramp = this.GetRamp(channel, ref mode);
            if (mode != ColumnFlowModeEnum.PressureMode && mode != ColumnFlowModeEnum.RampedPressure && mode != ColumnFlowModeEnum.FlowModePneumaticsOff)
                return 0.0;

                // The ramp is evaluated at atTime by the GC model.
                return this.theGC.ValueAt(ramp, atTime);

        }

        /// <summary>
        /// The default does nothing, so on a subclass that does not override it a setpoint write
        /// only updates the column flow.
        /// </summary>
        public virtual void UpdatePneumatics(Pneumatics pfv, int channel)
        {
        }

        /// <summary>
        /// The defaults below describe a pressure-only channel: pressure mode, not auxiliary, no
        /// flow control, no inflow and no temperature program.
        /// </summary>
        public virtual ColumnFlowModeEnum GetControlMode(int channel)
        {
            return ColumnFlowModeEnum.PressureMode;
        }

        public virtual void SetControlMode(int channel, ColumnFlowModeEnum mode)
        {
        }

        public virtual bool IsAuxChannel(int channel)
        {
            return false;
        }

        public virtual bool DoesFlowControl(int channel)
        {
            return false;
        }

        public virtual bool DoesPressureControl(int channel)
        {
            return true;
        }

        /// <summary>
        /// double.MinValue stands for "not available" here, and the setter discards any value it is
        /// given.
        /// </summary>
        public virtual double DeliveredFlow 
        { 
            get { return double.MinValue; }

            set { }
        } 

        /// <summary>
        /// Looks up metadata for this instance's own device type through the static mapping below.
        /// </summary>
        public virtual InletMetadataType Metadata()
        {
            return Metadata(this.TypeId);
        }

        public virtual RampControl GetTemperatureProgram(int channel)
        {
            return null;
        }

        public virtual void SetTemperatureProgram(int channel, RampControl program)
        {
        }

        public virtual bool AcceptsInFlow(int channel)
        {
            return false;
        }

        /// <summary>
        /// SS100 and SS100_Clean share the same metadata. Some entries come from Supplier.Current
        /// and others from Extensions. Any unlisted device type returns null, which FlowRange turns
        /// into ValueRange.Empty.
        /// </summary>
        public static InletMetadataType Metadata(DeviceTypeID device)
        {
            switch (device)
            {
                case DeviceTypeID.COC:
                    return WSMetadata.Supplier.Current.Inlet.COC;

                case DeviceTypeID.PP:
                    return WSMetadata.Supplier.Current.Inlet.PP;

                case DeviceTypeID.PPZ:
                    return WSMetadata.Extensions.Inlet.PPZ;

                case DeviceTypeID.PTV:
                    return WSMetadata.Supplier.Current.Inlet.PTV;

                case DeviceTypeID.PTV2:
                    return WSMetadata.Extensions.Inlet.PTV2;

                case DeviceTypeID.SS100:
                case DeviceTypeID.SS100_Clean:
                    return WSMetadata.Supplier.Current.Inlet.SS100;

                case DeviceTypeID.SS150:
                    return WSMetadata.Supplier.Current.Inlet.SS150;

                case DeviceTypeID.SSZ:
                    return WSMetadata.Extensions.Inlet.SSZ;

                case DeviceTypeID.VI:
                    return WSMetadata.Supplier.Current.Inlet.VI;

                case DeviceTypeID.PCM:
                    return WSMetadata.Supplier.Current.PCM;

                case DeviceTypeID.APC:
                    return WSMetadata.Extensions.Inlet.APC;

                case DeviceTypeID.QQQ:
                    return WSMetadata.Extensions.Inlet.QQQ;

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Only channel 0 has a range. Helium and Hydrogen use the TotalFlowHeH2 limits and every
        /// other gas uses TotalFlowArN2. If the metadata or the chosen limits are missing, the
        /// result is ValueRange.Empty.
        /// </summary>
        public virtual ValueRange FlowRange(int channel)
        {
            // Only channel 0 supports a flow range
            InletMetadataType md = channel == 0 ? this.Metadata() : null;
            if (md == null)
                return ValueRange.Empty;

            // Get the flow range from the inlet
            switch (this.Gas(channel))
            {
                case GasID.Helium:
                case GasID.Hydrogen:
                    if (md.TotalFlowHeH2 != null)
                        return new ValueRange(md.TotalFlowHeH2.Minimum, md.TotalFlowHeH2.Maximum);
                    else
                        return ValueRange.Empty;

                default:
                    if (md.TotalFlowArN2 != null)
                        return new ValueRange(md.TotalFlowArN2.Minimum, md.TotalFlowArN2.Maximum);
                    else
                        return ValueRange.Empty;
            }
        }

        /// <summary>
        /// The default reports NaN for both pressure and flow, meaning no readings, and it does not
        /// read status.
        /// </summary>
        public virtual void GetActuals(int channel, StatusEx status, out double p, out double f)
        {
            p = double.NaN;
            f = double.NaN;
        }
        #endregion
    }
}
