/*
 * Represents a cool on-column inlet that takes its metadata from the COC entry of the current
 * WSMetadata supplier and accepts inflow on every channel. Contract import, export and ToString
 * pass straight to GCInlet. Its own logic concerns the inlet temperature ramp. The text report,
 * the structured report and the audit trail include that ramp only when the COCTrackOven setpoint
 * is off.
 */
using System.Collections.Generic; 
using System.Text;
using System.Collections;
using System.Windows.Forms;

using Agilent.Analytical.UIShared; 
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class CoolOnColumnInlet : GCInlet
    {
        public static int MAX_TEMPERATURE_RAMPS = 3;

        public CoolOnColumnInlet(int id, GC_ConfigurationFixedInlet fixedConfig, GC_InletInfo variableConfig)
            : base(id, fixedConfig,variableConfig)
        {
		}

        public override string EditorControl{ get { return "Agilent.Analytical.GC7890.GCModel.COCMethodControl"; } }
        
        public override InletMetadataType Metadata()
        {
            return WSMetadata.Supplier.Current.Inlet.COC;
        }

        /// <summary>
        /// Returns true for any channel number without checking it.
        /// </summary>
        public override bool AcceptsInFlow(int channel)
        {
            return true;
        }

        #region CInitialization
        public override void ExportToContract(GC_Configuration config)
        { 
            base.ExportToContract(config);
        }
        
        public override void ExportToContract(Method method)
        {
            base.ExportToContract(method);
        }

        public override void ImportFromContract(GC_Configuration config)
        {
            base.ImportFromContract(config);
        }

        public override void ImportFromContract(Method method)
        {
            base.ImportFromContract(method);
        }
        #endregion

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// The base text comes first. Ramp lines are appended only when an inlet control exists and
        /// oven tracking is off. Any exception thrown while reading the setpoints or formatting the
        /// ramp is swallowed, so the base text is still returned.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ReportParameters());
            if (null != m_inletControl)
            {
                try
                {
                    if (!m_inletControl.Setpoints.COCTrackOven)
                    {
                        sb.AppendLine(fmtTemperatureRamp(m_inletControl.Setpoints.Temperature));
                    }
                }
                catch { }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Ramp entries depend on oven tracking on both sides. When neither inlet tracks, the two
        /// ramps go through CompareTemperatureRamps. When this inlet tracks and the other does not,
        /// every ramp parameter of the other is reported as added. When only the other tracks, or
        /// both do, no ramp entries are produced.
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>(base.GetAuditTrail(other));
            if (other is CoolOnColumnInlet)
            {
                CoolOnColumnInlet coc = other as CoolOnColumnInlet;
                if (!m_inletControl.Setpoints.COCTrackOven && !coc.m_inletControl.Setpoints.COCTrackOven)
                {
                    entries.AddRange(CompareTemperatureRamps(ConnectionX() + " " + u18N.TEMPERATURE, m_inletControl.Setpoints.Temperature, coc.m_inletControl.Setpoints.Temperature));
                }
                if (m_inletControl.Setpoints.COCTrackOven && !coc.m_inletControl.Setpoints.COCTrackOven)
                {
                    ParameterType[] added = FmtTemperatureRampX(coc.m_inletControl.Setpoints.Temperature);
                    foreach (ParameterType p in added)
                    {
                        entries.Add(ReportParameterAdded(ConnectionX(), p));
                    }
                }
            }
            return entries;
        }

        #region Reporting
        /// <summary>
        /// A null base section is returned as is. Otherwise, with oven tracking off, the section's
        /// child sections are replaced by a single temperature section built from the ramp. With
        /// tracking on, the base section comes back untouched.
        /// </summary>
        public override SectionType ReportParametersX()
        {
            SectionType section = base.ReportParametersX();
            if (section != null && null != m_inletControl)
            {
                if (!m_inletControl.Setpoints.COCTrackOven)
                {
                    section.Section = new SectionType[] { SectionType.MakeTemperatureSection(m_inletControl.Setpoints.Temperature) };
                }
            }
            return section;
        }
        #endregion
    }
}
