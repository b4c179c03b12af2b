/*
 * Builds the signal, GCxGC valve and valve box parts of a method report in two forms. One form is
 * plain text built with a StringBuilder; the other is a set of structured
 * SectionType/ParameterType sections. It also compares two GasChromatograph instances into
 * audit-trail entries. Both report forms read the same ContextualMethod.supplement arrays, indexed
 * by signal position, and the same m_GCxGCValve, m_valveBox and fixed-configuration flags. The
 * Compare methods treat the argument as the newer side: items only it has are Added, and items
 * only this instance has are Deleted. The file also gathers the detectors' signal events and
 * builds the cached signal-source tree used by the UI.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;

namespace Agilent.Analytical.GC7890.GCModel
{
	/// <summary>
	/// Summary description for GasChromatograph - Internal View/Model
	/// </summary>
	public partial class GasChromatograph: GCComponent, IDisposable
	{
		#region Report

		/// <summary>
		/// Structured twin of ReportSignalZeroes, building the same value string but returning it
		/// as a "SignalZero" parameter in minutes instead of a formatted text line.
		/// </summary>
		private ParameterType ReportSignalZeroesX(SubscribeToDataRequestZeroInfo zeroInfo, uint hz)
		{
			// The list always starts with the zero-at-start entry; later zero points are appended
			// after "; " separators.
			string value = u18N.ZERO_AT_0;
			if (zeroInfo.ZeroAt != null)
			{
				for (int ii = 0; ii < zeroInfo.ZeroAt.Length; ii++)
				{
					int zeroAt = zeroInfo.ZeroAt[ii];
					// Entries of zero or less add nothing, so a ZeroAt array that is empty or all
					// non-positive leaves only the starting entry.
					if (zeroAt > 0)
					{
						// The entry is divided by 60 * hz to give minutes; for example, 3000 at 50
						// Hz gives 3000 / 3000 = 1.00 and appends "; 1.00". The cast to double
						// keeps the fraction.
						value += "; " + (((double)zeroAt) / (60 * hz)).ToString("##0.00");
					}
				}
			}
			return (new ParameterType("SignalZero", u18N.minute, value));
		}
		private string ReportSignalZeroes(SubscribeToDataRequestZeroInfo zeroInfo, uint hz)
		{
			string value = u18N.ZERO_AT_0;
			if (zeroInfo.ZeroAt != null)
			{
				for (int ii = 0; ii < zeroInfo.ZeroAt.Length; ii++)
				{
					int zeroAt = zeroInfo.ZeroAt[ii];
					if (zeroAt > 0)
					{
						value += "; " + (((double)zeroAt)/(60*hz)).ToString("##0.00");
					}
				}
			}
			// The text form uses an empty label, so the zero times print as a continuation line
			// under the signal's header.
			return(Format_One_Param(string.Empty, value, u18N.minute));
		}

		/// <summary>
		/// Text report of every signal slot, numbered from 1. Any exception is swallowed, so the
		/// caller gets whatever lines were appended before the failure, possibly an empty string.
		/// </summary>
		private string SignalReport()
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				if (ContextualMethod.supplement.signal != null)
				{
					sb.AppendLine(u18N.SIGNALS);
					for (int ii = 0; ii < ContextualMethod.supplement.signal.Length; ii++)
					{
						// A blank line separates consecutive signals, but none is written before
						// the first.
						if (ii != 0)
							sb.AppendLine();
						string tag = string.Format("{0} #{1}: ", u18N.SIGNAL, ii + 1);
						SignalSourceInfo signal = ContextualMethod.supplement.signal[ii];

						// A null slot and an explicit NoSignal entry print the same single line.
						if (signal == null || signal.P0 == SignalSourceModuleID.NoSignal)
						{
							sb.AppendLine(tag + GCLists.SignalModuleIds.Display(SignalSourceModuleID.NoSignal));
						}
						else
						{
							// saveFreq starts from P3 and falls back to 50 when it is 0, the only
							// value a uint can have that is not above zero.
							uint saveFreq = signal.P3;
							if (saveFreq <= 0)
								saveFreq = 50;
							String moduleName = GCLists.SignalModuleIds.Display(signal.P0);
							string details = string.Empty;
							// Signals without a variable sample rate, other than oven and inlet,
							// are reported at a fixed 50. Their details text is built from P1 and
							// P2, and from P3 only when the source is not a don't-care one.
							// Because saveFreq is overwritten here, the zero-time conversion below
							// also uses 50 for these signals.
							if (!SignalHasVariableSampleRate(signal) && signal.P0 != SignalSourceModuleID.Oven && signal.P0 != SignalSourceModuleID.Inlet)
							{
								saveFreq = 50;
								if (SignalHasDontCareSource(signal))
								{
									details = string.Format(" {0}: {1}", GCLists.SignalSubSystemIds.Display(signal.P1), GCLists.SignalIds.Display(signal.P2));
								}
								else
								{
									details = string.Format(" {0} #{2}: {1}", GCLists.SignalSubSystemIds.Display(signal.P1), GCLists.SignalIds.Display(signal.P2), signal.P3);
								}
							}
							sb.AppendLine(Format_One_Param(tag + moduleName + details,
								u18N.SAVE + " " + (ContextualMethod.supplement.signalIsSaved[ii] ? u18N.ON : u18N.OFF), null));
							sb.AppendLine(Format_One_Param(string.Empty, saveFreq, u18N.HERTZ));
							// Zero times are printed only when a signalZero array exists and this
							// slot's Zero flag is set; the array is indexed by the same position
							// as the signal array.
							if (!Utility.IsNullOrEmpty(ContextualMethod.supplement.signalZero) &&
								ContextualMethod.supplement.signalZero[ii].Zero)
							{
								sb.AppendLine(ReportSignalZeroes(ContextualMethod.supplement.signalZero[ii], saveFreq));
							}
							// Time events are reported only for variable-rate signals, and the
							// length check lets signalTimeEvents be shorter than the signal array
							// without failing.
							if (SignalHasVariableSampleRate(signal) && ContextualMethod.supplement.signalTimeEvents != null
								&& ContextualMethod.supplement.signalTimeEvents.Length > ii && ContextualMethod.supplement.signalTimeEvents[ii].Events != null
								&& ContextualMethod.supplement.signalTimeEvents[ii].Events.Count > 0)
							{
								sb.AppendLine(ReportSignalEvents(ContextualMethod.supplement.signalTimeEvents[ii].Events, saveFreq));
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return (sb.ToString());
		}

		/// <summary>
		/// Compares the two structured signal reports position by position, up to the longer of the
		/// two. For example, 2 sections here and 4 in other give Added entries for signals #3 and
		/// #4, while positions present on both sides are diffed parameter by parameter.
		/// </summary>
		private IEnumerable<AuditTrailEntryType> CompareSignalReport(GasChromatograph other)
		{
			List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
			SectionType thisReport = SignalReportX();
			SectionType otherReport = other.SignalReportX();
			int numSignals = Math.Max(thisReport.Section.Length, otherReport.Section.Length);
			for (int ii = 0; ii < numSignals; ii++)
			{
				string name = $"{u18N.SIGNAL} #{ii + 1}: ";
				// Added entries carry the new section's full formatted text, while Deleted entries
				// carry only the signal's name.
				if (ii >= thisReport.Section.Length)
					entries.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, name, otherReport.Section[ii].ToFormattedString())));

				if (ii >= otherReport.Section.Length)
					entries.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, name)));

				if (ii < thisReport.Section.Length && ii < otherReport.Section.Length)
					entries.AddRange(AuditTrailEntryType.CompareSectionTypesEasy(thisReport.Section[ii], otherReport.Section[ii]));
			}
			return entries;
		}

		/// <summary>
		/// Structured report of the signals; it returns null when there is no supplement or no signal
		/// array. Unlike SignalReport it has no catch, so an error reaches the caller.
		/// </summary>
		private SectionType SignalReportX()
		{
			// Stays null unless a supplement with a signal array exists, so callers get null
			// rather than an empty section in that case.
			SectionType secSIGNALS=null;

			if (ContextualMethod.supplement != null && ContextualMethod.supplement.signal != null)
			{
				secSIGNALS = new SectionType("SIGNALS");
				List<ParameterType> pSIGNALS = new List<ParameterType>();
				List<SectionType> signalSections = new List<SectionType>();

				int firstSamplePreferences = this.ContextualMethod.supplement.firstSamplePreferences;
				for (int ii = 0; ii < ContextualMethod.supplement.signal.Length; ii++)
				{
					string tag = $"{u18N.SIGNAL} #{ii + 1}: ";
					SignalSourceInfo signal = ContextualMethod.supplement.signal[ii];

					// An empty slot still produces a section with the same SIGNALn ID, holding
					// only a DESCRIPTION parameter, so section positions keep matching signal
					// numbers.
					if (signal == null || signal.P0 == SignalSourceModuleID.NoSignal)
					{
						SectionType noSignalSection = new SectionType();
						noSignalSection.ID = "SIGNAL" + (ii+1).ToString();
						noSignalSection.Name = tag;
						List<ParameterType> noSignalParameters = new List<ParameterType>();
						noSignalParameters.Add(new ParameterType("DESCRIPTION", string.Empty, GCLists.SignalModuleIds.Display(SignalSourceModuleID.NoSignal)));
						noSignalSection.Parameter = noSignalParameters.ToArray();
						signalSections.Add(noSignalSection);
						continue;
					}
					uint saveFreq = signal.P3;
					if (saveFreq <= 0)
						saveFreq = 50;
					String moduleName = GCLists.SignalModuleIds.Display(signal.P0);

					string details = string.Empty;
					// Details are chosen in order: a headspace signal shows its P2 display text, a
					// column-comp signal shows its P1 display text, and fixed-rate signals follow
					// the same rule as the text report. Any other signal asks the matching
					// detector, and details stay empty when no detector is found.
					if (signal.P0 == SignalSourceModuleID.Headspace)
					{
						details = GCLists.SignalIds.Display(signal.P2);
					}
					else if (signal.P0 == SignalSourceModuleID.ColumnComp1 || signal.P0 == SignalSourceModuleID.ColumnComp2)
					{
						details = $"{GCLists.SignalSubSystemIds.Display(signal.P1)}";
					}
					else if (!SignalHasVariableSampleRate(signal) && signal.P0 != SignalSourceModuleID.Oven && signal.P0 != SignalSourceModuleID.Inlet)
					{
						// Fixed-rate signals report DATA_RATE 50 whatever P3 holds, matching the
						// text report.
						saveFreq = 50;
						if (SignalHasDontCareSource(signal))
						{
							details = string.Format("{0}: {1}", GCLists.SignalSubSystemIds.Display(signal.P1), GCLists.SignalIds.Display(signal.P2));
						}
						else
						{
							details = string.Format(" {0} #{2}: {1}", GCLists.SignalSubSystemIds.Display(signal.P1), GCLists.SignalIds.Display(signal.P2), signal.P3);
						}
					}
					else
					{
						GCDetector detector = DetectorAt(GCDetector.IdSignalSource(signal.P0));
						if (detector != null)
						{
							details = detector.DisplaySignalSourceModuleID(signal.P0);
						}
					}
					SectionType signalSection = new SectionType();
					List<ParameterType> signalParameters = new List<ParameterType>();
					signalSection.ID = "SIGNAL" + (ii+1).ToString();
					// The section name combines the tag, which already ends in a space, with
					// another space and the module name.
					signalSection.Name = tag + " " + moduleName;

					signalParameters.Add(new ParameterType("DESCRIPTION", string.Empty, moduleName));
					signalParameters.Add(new ParameterType("DETAILS", null, details));
					signalParameters.Add(new ParameterType("SAVE", null, ContextualMethod.supplement.signalIsSaved[ii] ? u18N.ON : u18N.OFF));
					signalParameters.Add(new ParameterType("DATA_RATE", u18N.HERTZ, saveFreq.ToString()));
					// Signals at positions below firstSamplePreferences are marked front sample
					// and the rest back sample; with a value of 2, signals #1 and #2 are front and
					// #3 onward are back.
					signalParameters.Add(new ParameterType() {ID = "DUAL_ASSIGNMENT", Name = u18N.DUAL_ASSIGNMENT, Value = ii < firstSamplePreferences ? u18N.FRONT_SAMPLE : u18N.BACK_SAMPLE});

					if (!Utility.IsNullOrEmpty(ContextualMethod.supplement.signalZero) && ContextualMethod.supplement.signalZero[ii].Zero)
					{
						signalParameters.Add(ReportSignalZeroesX(ContextualMethod.supplement.signalZero[ii], saveFreq));
					}
					if (SignalHasVariableSampleRate(signal) && ContextualMethod.supplement.signalTimeEvents != null
						&& ContextualMethod.supplement.signalTimeEvents.Length > ii && ContextualMethod.supplement.signalTimeEvents[ii].Events != null
						&& ContextualMethod.supplement.signalTimeEvents[ii].Events.Count > 0)
					{
						// The events table is attached to the section itself rather than added as
						// a parameter, and it receives the signal's position as an extra argument.
						signalSection.Table = new [] { ReportSignalEventsX(ContextualMethod.supplement.signalTimeEvents[ii].Events, saveFreq, ii) };
					}
					signalSection.Parameter = signalParameters.ToArray();
					signalSections.Add(signalSection);

				}
				secSIGNALS.Parameter = pSIGNALS.ToArray();
				secSIGNALS.Section = signalSections.ToArray();
			}
			return secSIGNALS;
		}

		/// <summary>
		/// Text report of the GCxGC valve, written only when the valve method exists and the fixed
		/// configuration has the valve marked ConfiguredForGC. Errors are swallowed, as in
		/// SignalReport.
		/// </summary>
		private string GCxGCValveReport()
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				if (m_GCxGCValve != null &&
					m_context.configuration.GCConfiguration.Fixed.GCxGCValve != null &&
					m_context.configuration.GCConfiguration.Fixed.GCxGCValve.ConfiguredForGC)
				{
					sb.AppendLine(u18N.VALVE_GCxGC);

					sb.AppendLine(GCComponent.FormatOnOffVal(u18N.VALVE_IDLE_STATE, m_GCxGCValve.ValveIdleState, -1));
					// One QPInfo is reused for all three times. The delay is shown in minutes with
					// a multiplier of 1/60/1000. The multiplier and units are then switched to
					// 1/1000 and seconds, and the modulation and sample times share that setting,
					// so the sample line must stay after the switch.
					QPInfo qp = new QPInfo();
					qp.SetupField(UnitsTypes.LocalTime);
					qp.DisplayMultiplier = 1.0/60/1000;
					qp.DisplayUnits = u18N.minute;
					sb.AppendLine(Format_One_Param(u18N.DELAY_TIME, qp.FormatDisplay(m_GCxGCValve.DelayTime, true), null));
					qp.DisplayMultiplier = 1.0/1000;
					qp.DisplayUnits = u18N.second;
					sb.AppendLine(Format_One_Param(u18N.MODULATION_TIME, qp.FormatDisplay(m_GCxGCValve.ModulationTime, true), null));
					sb.AppendLine(Format_One_Param(u18N.SAMPLE_TIME, qp.FormatDisplay(m_GCxGCValve.SampleTime, true), null));
				}
			}
			catch (Exception)
			{
			}
			return (sb.ToString());
		}

		/// <summary>
		/// Structured counterpart of GCxGCValveReport with the same gate and fields. It passes
		/// false to FormatDisplay and puts the units in each ParameterType instead, and returns
		/// null when the valve is absent or not configured.
		/// </summary>
		private SectionType GCxGCValveReportX()
		{
			SectionType vALVE_GCxGC=null;
			if (m_GCxGCValve != null &&	m_context.configuration.GCConfiguration.Fixed.GCxGCValve != null
				&& m_context.configuration.GCConfiguration.Fixed.GCxGCValve.ConfiguredForGC)
			{
				vALVE_GCxGC = new SectionType("VALVE_GCxGC");
				List<ParameterType> pVALVE_GCxGC = new List<ParameterType>();

				pVALVE_GCxGC.Add(ParameterType.ParameterOnOff("VALVE_IDLE_STATE", m_GCxGCValve.ValveIdleState, -1, UnitsTypes.Unknown));

				QPInfo qp = new QPInfo();
				qp.SetupField(UnitsTypes.LocalTime);
				qp.DisplayMultiplier = 1.0/60/1000;
				qp.DisplayUnits = u18N.minute;
				pVALVE_GCxGC.Add(new ParameterType("DELAY_TIME", u18N.minute, qp.FormatDisplay(m_GCxGCValve.DelayTime, false)));
				qp.DisplayMultiplier = 1.0/1000;
				qp.DisplayUnits = u18N.second;
				pVALVE_GCxGC.Add(new ParameterType("MODULATION_TIME", u18N.second, qp.FormatDisplay(m_GCxGCValve.ModulationTime, false)));
				pVALVE_GCxGC.Add(new ParameterType("SAMPLE_TIME", u18N.second, qp.FormatDisplay(m_GCxGCValve.SampleTime, false)));
				vALVE_GCxGC.Parameter = pVALVE_GCxGC.ToArray();
			}
			return vALVE_GCxGC;
		}

		/// <summary>
		/// The valve is only compared when both methods have it configured. Its presence on this
		/// side only is logged as Deleted, and on the other side only as Added. otherValve is the other
		/// method's valve and other supplies its configuration.
		/// </summary>
		private IEnumerable<AuditTrailEntryType> CompareGCxGC(GCxGCValveMethod otherValve, GasChromatograph other)
		{
			GCxGCValveMethod thisValve = m_GCxGCValve;
			List<AuditTrailEntryType> helpGCxGC = new List<AuditTrailEntryType>();
			// Presence needs the valve method and the configuration entry, plus ConfiguredForGC;
			// each side is judged against its own instance's configuration.
			bool a_haveGCxGC = thisValve != null && m_context.configuration.GCConfiguration.Fixed.GCxGCValve != null
							   && m_context.configuration.GCConfiguration.Fixed.GCxGCValve.ConfiguredForGC;
			bool b_haveGCxGC = otherValve != null && other.m_context.configuration.GCConfiguration.Fixed.GCxGCValve != null
							   && other.m_context.configuration.GCConfiguration.Fixed.GCxGCValve.ConfiguredForGC;
			if (a_haveGCxGC)
			{
				if (b_haveGCxGC)
				{
					// Only the idle state is compared as an on/off setpoint; the three times are
					// compared as formatted strings, using the same QPInfo multiplier switch as
					// the reports.
					ListAccumulate(helpGCxGC, AuditTrailEntryType.CompareOnOffSetpoints(
						u18N.VALVE_GCxGC + " " +u18N.VALVE_IDLE_STATE,
						thisValve.ValveIdleState,
						otherValve.ValveIdleState));
					QPInfo qp = new QPInfo();
					qp.SetupField(UnitsTypes.LocalTime);
					qp.DisplayMultiplier = 1.0/60/1000;
					qp.DisplayUnits = u18N.minute;
					ListAccumulate(helpGCxGC, AuditTrailEntryType
						.CompareStringSetpoints(u18N.VALVE_GCxGC+" " + u18N.DELAY_TIME,
							qp.FormatDisplay(thisValve.DelayTime, true), qp.FormatDisplay(otherValve.DelayTime, true)));
					qp.DisplayMultiplier = 1.0/1000;
					qp.DisplayUnits = u18N.second;
					ListAccumulate(helpGCxGC, AuditTrailEntryType
						.CompareStringSetpoints(u18N.VALVE_GCxGC + " " + u18N.MODULATION_TIME,
							qp.FormatDisplay(thisValve.ModulationTime, true), qp.FormatDisplay(otherValve.ModulationTime, true)));
					ListAccumulate(helpGCxGC, AuditTrailEntryType
						.CompareStringSetpoints(u18N.VALVE_GCxGC+" " +u18N.SAMPLE_TIME,
							qp.FormatDisplay(thisValve.SampleTime, true), qp.FormatDisplay(otherValve.SampleTime, true)));
				}
			}
			if (a_haveGCxGC && !b_haveGCxGC)
				helpGCxGC.Add(new AuditTrailEntryType(OperationEnum.Deleted,
					string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, u18N.VALVE_GCxGC)));
			if (!a_haveGCxGC)
			{
				if (b_haveGCxGC)
				{
					// The Added entry passes an empty detail string, so unlike added signals no
					// valve settings are listed.
					helpGCxGC.Add(new AuditTrailEntryType(OperationEnum.Added,
						string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, u18N.VALVE_GCxGC, string.Empty)));
				}
			}
			return helpGCxGC;
		}

		/// <summary>
		/// Text report of the valve box, gated like the GCxGC valve on the method object and the
		/// configured flag. Readiness is written only when DeterminesReadinessSpecified is set, and
		/// errors are swallowed.
		/// </summary>
		private string ValveBoxReport()
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				if (m_valveBox != null && 
					m_context.configuration.GCConfiguration.Fixed.ValveBox != null &&
					m_context.configuration.GCConfiguration.Fixed.ValveBox.ConfiguredForGC)
				{
					sb.AppendLine(u18N.VALVE_BOX);
					if (m_valveBox.DeterminesReadinessSpecified)
					{
						GCComponent.ReportDeterminesReadiness(m_valveBox.DeterminesReadiness, ref sb);
					}

					// A heater line appears when either of the two heater slots is configured;
					// both slots are read, so the configuration's Heater array needs at least two
					// entries.
					if (m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC || 
						m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC)
					{
						sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.HEATER, m_valveBox.HeaterState, m_valveBox.Temperature, UnitsTypes.ColdTrapTemp, true));
					}

				}
			}
			catch (Exception)
			{
			}
			return (sb.ToString());
		}

		/// <summary>
		/// Structured counterpart of ValveBoxReport with the same conditions, returning null when
		/// the valve box is absent or not configured.
		/// </summary>
		private SectionType ValveBoxReportX()
		{
			SectionType vALVE_BOX=null;
			if (m_valveBox != null && m_context.configuration.GCConfiguration.Fixed.ValveBox != null
				&& m_context.configuration.GCConfiguration.Fixed.ValveBox.ConfiguredForGC)
			{
				vALVE_BOX = new SectionType("VALVE_BOX");
				List<ParameterType> pVALVE_BOX = new List<ParameterType>();

				if (m_valveBox.DeterminesReadinessSpecified)
				{
					ListAccumulate(pVALVE_BOX, GCComponent.ReportDeterminesReadinessX(m_valveBox.DeterminesReadiness));
				}

				if (m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC ||
					m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC)
				{
					pVALVE_BOX.Add(ParameterType.ParameterOnOff("HEATER", m_valveBox.HeaterState, m_valveBox.Temperature, UnitsTypes.ColdTrapTemp));
				}

				vALVE_BOX.Parameter = pVALVE_BOX.ToArray();
			}

			return vALVE_BOX;
		}

		/// <summary>
		/// Follows the same Added/Deleted rule as CompareGCxGC, with the valve box's configuration
		/// as the presence test.
		/// </summary>
		private IEnumerable<AuditTrailEntryType> CompareValveBox(ValveBoxMethod otherBox, GasChromatograph other)
		{
			List<AuditTrailEntryType> helpVALVE_BOX = new List<AuditTrailEntryType> ();
			bool a_haveVALVE_BOX = m_valveBox != null && m_context.configuration.GCConfiguration.Fixed.ValveBox != null
								   && m_context.configuration.GCConfiguration.Fixed.ValveBox.ConfiguredForGC;
			bool b_haveVALVE_BOX = otherBox != null && other.m_context.configuration.GCConfiguration.Fixed.ValveBox != null
								   && other.m_context.configuration.GCConfiguration.Fixed.ValveBox.ConfiguredForGC;
			if (a_haveVALVE_BOX)
			{
				if (b_haveVALVE_BOX)
				{
					// DeterminesReadiness is compared whenever both boxes exist, even though the
					// reports show it only when its Specified flag is set.
					ListAccumulate(helpVALVE_BOX, AuditTrailEntryType.CompareBoolSetpoints(u18N.VALVE_BOX + " " +
						u18N.DETERMINES_READINESS, 
						m_valveBox.DeterminesReadiness, otherBox.DeterminesReadiness));
					bool a_haveHEATER = m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC || 
						m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC;
					bool b_haveHEATER = other.m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC ||
						other.m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC;


					// The heater is compared only when both sides have at least one configured
					// heater slot; if only one side has a heater, no entry is produced for it.
					if (a_haveHEATER)
					{
						if (b_haveHEATER)
						{
							ListAccumulate(helpVALVE_BOX, AuditTrailEntryType.CompareOnOffSetpoints(u18N.VALVE_BOX + " " + u18N.HEATER,
								m_valveBox.HeaterState, m_valveBox.Temperature, otherBox.HeaterState, otherBox.Temperature, UnitsTypes.ColdTrapTemp));
						}
					}
				}
			}
			if (a_haveVALVE_BOX && !b_haveVALVE_BOX)
				helpVALVE_BOX.Add(new AuditTrailEntryType(OperationEnum.Deleted,
					string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, u18N.VALVE_BOX)));
			if (!a_haveVALVE_BOX)
			{
				if (b_haveVALVE_BOX)
				{
					helpVALVE_BOX.Add(new AuditTrailEntryType(OperationEnum.Added,
						string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, u18N.VALVE_BOX, string.Empty)));
				}
			}
			return helpVALVE_BOX;
		}

		private string CryoFocusReport()
		{
			StringBuilder sb = new StringBuilder();

			if (m_cryoFocus != null)
			{
				sb.AppendLine("CryoFocus Test Report");
			}
			return (sb.ToString());
		}
		/// <summary>
		/// Collects every non-null detector's signal events into one list and stores it in
		/// AvailableSignalEvents, which is left empty when no detector contributes.
		/// </summary>
		private void SetupSignalEventList()
		{
			List<SignalEventItem> detectorSignalEvents = new List<SignalEventItem> ();
			if (m_detectors != null)
			{
				foreach (GCDetector det in m_detectors.Values)
				{
					if (det != null)
						det.MergeToDetectorSignalList(detectorSignalEvents);
				}
			}

			if (detectorSignalEvents.Count > 0)
			{
				// Each Insert at index 0 pushes earlier items down. The final order is therefore
				// SignalDelayCalc (when allowed), HydrogenSensorFlow, ReverseSignalSign,
				// ZeroSignal, then the detector events in merge order.
				detectorSignalEvents.Insert(0, new SignalEventItem(SignalEvents.ZeroSignal));
				detectorSignalEvents.Insert(0, new SignalEventItem(SignalEvents.ReverseSignalSign));
				detectorSignalEvents.Insert(0, new SignalEventItem(SignalEvents.HydrogenSensorFlow));
				// The delay-calculation event is added only when the AllowSignalDelayTime setting
				// reads true; true is passed as the second argument of the lookup.
				if (Utility.GetConfigSetting("AllowSignalDelayTime", true))
				{
					detectorSignalEvents.Insert(0, new SignalEventItem(SignalEvents.SignalDelayCalc));
				}
			}
			AvailableSignalEvents = detectorSignalEvents.ToArray();
		}
		#endregion
		#region UI Access
		/// <summary>
		/// Built on first read by CreateSignalsTree and cached in m_signalsTree; later reads return
		/// the same list until the private setter replaces it.
		/// </summary>
		public List<GTreeNode<SignalSourceInfo>> SignalsTree
		{
			get
			{
				if (m_signalsTree == null)
				{
					SignalsTree = CreateSignalsTree();
				}
				return (m_signalsTree);
			}
			private set { m_signalsTree = value; }

		}

		/// <summary>
		/// Returns the top-level node list for choosing a signal source. The first entry is always
		/// the no-signal choice, and when m_detectors is null the list holds only that entry.
		/// </summary>
		private List<GTreeNode<SignalSourceInfo>> CreateSignalsTree()
		{
			List<GTreeNode<SignalSourceInfo>> lstTree = new List<GTreeNode<SignalSourceInfo>>();
			lstTree.Add(new GTreeNode<SignalSourceInfo>() {Text = GCLists.SignalModuleIds.Display(SignalSourceModuleID.NoSignal)});

			if (m_detectors == null)
				return lstTree;

			// An empty, text-less node is added before the detector trees; the detector nodes come
			// straight after it at the top level.
			GTreeNode<SignalSourceInfo> sTreeParent = new GTreeNode<SignalSourceInfo>();

			lstTree.Add(sTreeParent);
			foreach (GCDetector det in m_detectors.Values)
			{
				if (det != null)
				{
					List<GTreeNode<SignalSourceInfo>> detTree = det.CreateDetectorSignalTree();
					if (detTree != null)
					{
						lstTree.AddRange(detTree);
					}
				}
			}
			if (lstTree.Count > 2)
			{
				lstTree.Add(sTreeParent);
			}

			// All non-detector sources hang as branches under one node with empty text: inlet
			// pressure and oven first, then one entry per part that supplies a tree, then
			// headspace and hydrogen-sensor signals.
			GTreeNode<SignalSourceInfo> tTreeParent = new GTreeNode<SignalSourceInfo>()
			{
				Text = string.Empty,
				Branches = new List<GTreeNode<SignalSourceInfo>>()
			};
			lstTree.Add(tTreeParent);
			// The inlet and oven entries are built here with P3 set to 0, which the reports turn
			// into a 50 data rate.
			tTreeParent.Branches.Add(new GTreeNode<SignalSourceInfo>() {Text = GCLists.SignalModuleIds.Display(SignalSourceModuleID.Inlet), Item = new SignalSourceInfo()
			{
				P0 = SignalSourceModuleID.Inlet,
				P1 = SignalSourceSubSystemID.Pressure,
				P2 = SignalSourceSignalID.None,
				P3 = 0
			}});
			tTreeParent.Branches.Add(new GTreeNode<SignalSourceInfo>() {Text = GCLists.SignalModuleIds.Display(SignalSourceModuleID.Oven), Item = new SignalSourceInfo()
			{
				P0 = SignalSourceModuleID.Oven,
				P1 = SignalSourceSubSystemID.None,
				P2 = SignalSourceSignalID.None,
				P3 = 0
			}});

			foreach (GCComponent cnf in m_parts)
			{
				if (cnf == null)
					continue;
				// For each column part, the valve box heater tree is added just before the
				// column's own tree, when CreateValveBoxHeaterTree returns one.
				if (cnf is GCColumn)
				{
					GTreeNode<SignalSourceInfo> t = CreateValveBoxHeaterTree();
					if (t != null)
					{
						tTreeParent.Branches.Add(t);
					}
				}
				GTreeNode<SignalSourceInfo> tt = cnf.CreateSignalTree();
				if (tt != null)
				{
					tTreeParent.Branches.Add(tt);
				}
			}
			if ((m_context != null) && (m_context.configuration != null))
			{
				if (m_context.configuration.Headspace != null)
				{
					tTreeParent.Branches.AddRange(CreateHeadspaceSignals(m_context.configuration.Headspace));
				}

				// Hydrogen-sensor signals need both the Specified flag and the present flag; a
				// configuration that leaves the flag unspecified adds none.
				if (
					(m_context.configuration.GCConfiguration != null) &&
					(m_context.configuration.GCConfiguration.Fixed != null) &&
					(m_context.configuration.GCConfiguration.Fixed.HydrogenSensorPresentSpecified) &&
					(m_context.configuration.GCConfiguration.Fixed.HydrogenSensorPresent))
				{
					tTreeParent.Branches.AddRange(CreateHydrogenSensorSignals());
				}
			}
			return lstTree;
		}
		#endregion
	}
}
