using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel.AuditTrail
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	
	public class AuditTrailEntryType {
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public OperationEnum Operation {
			get { return this.operationField; }
			set { this.operationField = value; }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string AuditTrailText {
			get { return this.auditTrailTextField; }
			set { this.auditTrailTextField = value; }
		}

		private const double tol = 0.000001;

		private OperationEnum operationField;

		private string auditTrailTextField;

		public AuditTrailEntryType(OperationEnum operation, string text)
		{
			Operation = operation;
			AuditTrailText = text;
		}

		public AuditTrailEntryType()
		{
		}

        public static AuditTrailEntryType ComparePostRunSetpoints(string label, double a, double aTime, double b, double bTime, UnitsTypes valUnit)
		{
            if ((!CompareDoubles(a, b)) || (!CompareDoubles(aTime, bTime)))
			{
                string aText = string.Format("{1} ({0}) {2}", u18N.POST_RUN, Units.RawToFormat(aTime, UnitsTypes.Mins, true), Units.RawToFormat(a, valUnit, true));

                string bText = string.Format("{1} ({0}) {2}", u18N.POST_RUN, Units.RawToFormat(bTime, UnitsTypes.Mins, true), Units.RawToFormat(b, valUnit, true));

			    return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, aText, bText));
			}

		    return null;
		}

        public static AuditTrailEntryType CompareInitialRampSetpoints(string label, double aInitialValue, double aInitialTime, double bInitialValue, double bInitialTime, UnitsTypes valUnit, UnitsTypes timeUnit)
		{
            if ((!CompareDoubles(aInitialValue, bInitialValue)) || (!CompareDoubles(aInitialTime, bInitialTime)))
			{
                string aText = string.Format(u18N.FMT_RAMP_INIT_EX, Units.RawToFormat(aInitialValue, valUnit, true), Units.RawToFormat(aInitialTime, timeUnit, true));

                string bText = string.Format(u18N.FMT_RAMP_INIT_EX, Units.RawToFormat(bInitialValue, valUnit, true), Units.RawToFormat(bInitialTime, timeUnit, true));

			    return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, aText, bText));
			}

		    return null;
		}

		public static IEnumerable<AuditTrailEntryType> CompareSectionTypes(SectionType a, SectionType b, bool addHeader = false, string header = null)
		{
            var changes = new List<AuditTrailEntryType>();

		    if (a == null && b == null)
			{
                //both don't exist, so no need to compare.
                return changes;
		    }

		    // adding conditioning methods
		    if (a == null && b != null)
			{
                changes.AddRange(GCComponent.ReportSectionAdded(string.Empty, b));

                return changes;
			}

		    // removing conditioning methods
		    if (a != null && b == null)
			{
                changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, a.Name)));

                return changes;
			}

		    // need to know when we are comparing conditioning methods (other methods may be added later)
            if (a.ID == "CONDITIONING_METHOD" || a.ID == "MSVENT_METHOD" || a.ID == "SLEEP_METHOD" || a.ID == "WAKE_METHOD")
			{
				//this enables a Good Header text for sections that are defined outside of Parameter or Table of Section. 
				//this could be important for reporting 
                addHeader = true;

                header = a.Name + " ";
			}

		    // section compare
		    if (a.Section == null && b.Section != null)
			{
                foreach (var sect in b.Section)
			    {
                    changes.AddRange(GCComponent.ReportSectionAdded(string.Empty, sect));
			    }
		    }

		    if (a.Section != null && b.Section == null)
			{
                foreach (var sect in a.Section)
				{
                    changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, sect.Name)));
			    }
		    }

		    if (a.Section != null && b.Section != null)
			{
                SectionType match;

                foreach (var sect in a.Section)
			    {
                    match = null;

                    foreach (var sectj in b.Section)
			        {
			            if (string.CompareOrdinal(sect.ID, sectj.ID) == 0)
						{
					        match = sectj;
					        break;
						}
					}

                    changes.AddRange(CompareSectionTypes(sect, match, addHeader, header));
			    }

			    // If there are items in b.Section that are not in a.Section then these must be additions to our method
                foreach (var sectj in b.Section)
			    {
                    match = null;

                    foreach (var sect in a.Section)
			        {
			            if (string.CompareOrdinal(sect.ID, sectj.ID) == 0)
						{
					        match = sect;
					        break;
						}
					}
			        
			        if (match == null)
					{
                        changes.AddRange(CompareSectionTypes(match, sectj, addHeader, header));
					}
				}
			}

		    //parameter compare
		    if (a.Parameter == null && b.Parameter != null)
			{
                foreach (var param in b.Parameter)
			    {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, header + b.Name + " " + param.Name, param.Value + param.Unit)));
			    }
			}

		    if (a.Parameter != null && b.Parameter == null)
			{
				foreach (var param in a.Parameter)
				{
                    changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, header + a.Name + " " + param.Name)));
			    }
			}

		    if (a.Parameter != null && b.Parameter != null)
			{
				//the number of parameters MAY have changed over time for compatabilty reasons so check for additions and deletions too.
                foreach (var paramA in a.Parameter)
			    {
			        var found = false;

			        foreach (var paramB in b.Parameter)
			        {
                        if (string.CompareOrdinal(paramA.ID, paramB.ID) == 0)
						{
					        found = true;

                            GasChromatograph.ListAccumulate(changes, CompareStringSetpoints(header + a.Name + " " + paramA.Name, paramA.Value + paramA.Unit, paramB.Value + paramB.Unit));
					        break;
						}
					}

			        if (!found)
					{
                        changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, header + a.Name + " " + paramA.Name)));
					}
				}

			    //find if additional parameters have been added since the start
                foreach (var paramB in b.Parameter)
			    {
			        var found = false;

			        foreach (var paramA in a.Parameter)
			        {
                        if (string.CompareOrdinal(paramA.ID, paramB.ID) == 0)
						{
					        found = true;

					        break;
						}
					}

			        if (!found)
					{
                        changes.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, header + b.Name + " " + paramB.Name, paramB.Value + paramB.Unit)));
					}
				}
			}

		    // table compare

            var aTableLength = (a == null ? 0 : (a.Table == null ? 0 : a.Table.Length));
            var bTableLength = (b == null ? 0 : (b.Table == null ? 0 : b.Table.Length));
            var maxTableCount = Math.Max(aTableLength, bTableLength);

            for (var i = 0; i < maxTableCount; i++)
			{
                if (i >= aTableLength)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, header + b.Table[i].Name, string.Empty)));
                    changes.AddRange(b.Table[i].AddedTable(addHeader, header));
                }

                if (i >= bTableLength)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, header + a.Table[i].Name)));
                }

                if (i < aTableLength && i < bTableLength)
                {
                    changes.AddRange(CompareTables(a.Table[i], b.Table[i], addHeader, header));
                }
            }

		    return changes;
		}

        // This is an "easy" (positional) compare: parameters and tables are matched by their index.
        public static IEnumerable<AuditTrailEntryType> CompareSectionTypesEasy(SectionType a, SectionType b)
		{
            var changes = new List<AuditTrailEntryType>();

		    // parameter compare

            var aParameterLength = (a == null ? 0 : (a.Parameter == null ? 0 : a.Parameter.Length));
            var bParameterLength = (b == null ? 0 : (b.Parameter == null ? 0 : b.Parameter.Length));
            var maxParameterCount = Math.Max(aParameterLength, bParameterLength);

            for (var i = 0; i < maxParameterCount; i++)
            {
                if (i >= aParameterLength)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, b.Name + " " + b.Parameter[i].Name, b.Parameter[i].Value + b.Parameter[i].Unit)));
                }

                if (i >= bParameterLength)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, a.Name + " " + a.Parameter[i].Name)));
                }

                if (i < aParameterLength && i < bParameterLength)
                {
                    GasChromatograph.ListAccumulate(changes, CompareStringSetpoints(a.Name + " " + a.Parameter[i].Name, a.Parameter[i].Value + a.Parameter[i].Unit, b.Parameter[i].Value + b.Parameter[i].Unit));
                }
            }

		    // table compare

            var aTableLength = (a == null ? 0 : (a.Table == null ? 0 : a.Table.Length));
            var bTableLength = (b == null ? 0 : (b.Table == null ? 0 : b.Table.Length));
            var maxTableCount = Math.Max(aTableLength, bTableLength);

            for (var i = 0; i < maxTableCount; i++)
			{
                if (i >= aTableLength)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, b.Table[i].Name, string.Empty)));
                    changes.AddRange(b.Table[i].AddedTable(false, null));
                }

                if (i >= bTableLength)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, a.Table[i].Name)));
                }

                if (i < aTableLength && i < bTableLength)
                {
                    changes.AddRange(CompareTables(a.Table[i], b.Table[i], false, null));
                }
            }

		    return changes;
		}

        private static IEnumerable<AuditTrailEntryType> CompareTables(TableType a, TableType b, bool addHeader = false, string header = null)
		{
			if (!addHeader) 
			{
                header = string.Empty;
			}

            var changes = new List<AuditTrailEntryType>();

		    var maxRow = Math.Max(a.Row.Length, b.Row.Length);

		    for (var i = 0; i < maxRow; i++)
			{
                if (i >= a.Row.Length)
                {
                    changes.AddRange(b.Row[i].AddedRow(header + b.Name));
                }

                if (i >= b.Row.Length)
                {
                    changes.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, header + a.Name + "[" + (i).ToString(CultureInfo.InvariantCulture) + "]")));
                }

                if (i < a.Row.Length && i < b.Row.Length)
                {
                    changes.AddRange(CompareRows(a.Row[i], b.Row[i], header + a.Name));
                }
            }

		    return changes;
		}

        private static IEnumerable<AuditTrailEntryType> CompareRows(RowType a, RowType b, string label)
		{
            var changes = new List<AuditTrailEntryType>();

            for (var i = 0; i < a.Parameter.Length && i < b.Parameter.Length; i++)
			{
                GasChromatograph.ListAccumulate(changes, CompareParameterTypes(a.Parameter[i], b.Parameter[i], label + "[" + (a.RowIndex + 1).ToString(CultureInfo.InvariantCulture) + "]"));
			}

		    return changes;
		}

        private static AuditTrailEntryType CompareParameterTypes(ParameterType a, ParameterType b, string rowInfo)
		{
			if (string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase) == false)
			{
	            return null;
			}

			if (string.Equals(a.Value + a.Unit, b.Value + b.Unit, StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}

            return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, rowInfo + " " + a.Name, a.Value + " " + a.Unit, b.Value + " " + b.Unit));
		}

        internal static AuditTrailEntryType CompareParameterTypes(ParameterType a, ParameterType b)
		{
			if (a == null && b == null)
			{
	            return null;
			}

			if (a == null)
			{
                return new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, b.Name, b.Value + " " + b.Unit));
			}

			if (b == null)
			{
                return new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, a.Name));
			}

			if (string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase) == false)
			{
	            return null;
			}

			if (string.Equals(a.Value + a.Unit, b.Value + b.Unit, StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}

            return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, a.Name, a.Value + " " + a.Unit, b.Value + " " + b.Unit));
		}

        public static AuditTrailEntryType CompareRampSetpoints(string label, RampSpec a, RampSpec b, UnitsTypes valUnit, UnitsTypes rateUnit, UnitsTypes timeUnit)
		{
		    if (a == b) // also covers when initial conditions null
			{
	            return null;
			}

			if (a == null)
			{
			    var theInfo = string.Format(u18N.FMT_RAMP_RAMP_EX, Units.RawToFormat(b.Rate, rateUnit, true), Units.RawToFormat(b.Next, valUnit, true), Units.RawToFormat(b.HoldTime, timeUnit, true)); 

                return new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, label, theInfo.Trim()));
			}

			if (b == null)
			{
	            return new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, label));
			}

			if ((!CompareDoubles(a.Next, b.Next)) || (!CompareDoubles(a.HoldTime, b.HoldTime)) || (!CompareDoubles(a.Rate, b.Rate)))
			{
                var info1 = string.Format(u18N.FMT_RAMP_RAMP_EX, Units.RawToFormat(a.Rate, rateUnit, true), Units.RawToFormat(a.Next, valUnit, true), Units.RawToFormat(a.HoldTime, timeUnit, true));

                var info2 = string.Format(u18N.FMT_RAMP_RAMP_EX, Units.RawToFormat(b.Rate, rateUnit, true), Units.RawToFormat(b.Next, valUnit, true), Units.RawToFormat(b.HoldTime, timeUnit, true));

                return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, info1.Trim(), info2.Trim()));
			}

		    return null;
		}

		// determine if two doubles are numerically equal, within double precision
		//  if this is too "close", string comparisons will catch change
		private static bool CompareDoubles(double a, double b)
		{
			return Math.Abs(a - b) <= Math.Abs(tol * (a + b));
		}

        public static AuditTrailEntryType CompareDoubleSetpoints(string label, double a, double b, string unit)
		{
	       // note: we pass in a string for the unit value since some fxn calls don't use the "units in firmware naming convention" and we need to convey it here too....

            if (!CompareDoubles(a, b))
			{
                var info1 = Units.RawToFormat(a, UnitsTypes.Undefined, false) + unit;
                var info2 = Units.RawToFormat(b, UnitsTypes.Undefined, false) + unit;

                return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, info1, info2));
			}

		    return null;
		}

        public static AuditTrailEntryType CompareDoubleSetpoints(string label, double a, double b, UnitsTypes unit)
		{
		    if (!CompareDoubles(a, b))
			{
                return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, Units.RawToFormat(a, unit, true), Units.RawToFormat(b, unit, true)));
			}

		    return null;
		}

        public static AuditTrailEntryType CompareStringSetpointsTrim(string label, string a, string b)
		{
			var charCount = Math.Min(a.Length, b.Length);

			return CompareStringSetpoints(label, a.Substring(0, charCount), b.Substring(0, charCount));
		}

		/// <summary>
		/// Compares two setpoint and return a change entry if values differ
		/// </summary>
		/// <param name="label">String that describes the setpoints that are being compared.</param>
		/// <param name="a">First setpoint to compare.</param>
		/// <param name="b">Second setpoint to compare.</param>
		/// <returns>An AuditTrailEntryType that describes the difference, or null if the setpoints are equal.</returns>
        public static AuditTrailEntryType CompareStringSetpoints(string label, string a, string b)
		{
		    if (string.Equals(a, b) == false)
			{
                return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, a, b));
			}

		    return null;
		}

        public static AuditTrailEntryType CompareIntSetpoints(string label, int a, int b)
		{
			if (a != b)
			{
                return new AuditTrailEntryType(OperationEnum.Changed, string.Format(u18N.FMT_AUDIT_TRAIL_CHANGED, label, a, b));
			}

		    return null;
		}

        public static AuditTrailEntryType CompareCollisionGases(string label, ChannelType aInfo, QQQMethod aMethod, ChannelType bInfo, QQQMethod bMethod)
		{
            string theGasName;

			if ((aInfo.Gas == GasID.NonAvailable) && (bInfo.Gas == GasID.NonAvailable))
			{
                //collision cell with more than one gas type can default to N2:Ar
				//in this case,we know that anything that's not on or off will be converted to N2:Ar for consistency

                return CompareOnOffSetpoints(label + " " + u18N.QQQ_N2ArCollisionGas, aMethod.StateN2Ar, aMethod.FlowN2Ar, bMethod.StateN2Ar, bMethod.FlowN2Ar, UnitsTypes.VialUnitsML);
			}

			if (aInfo.Gas == bInfo.Gas)
			{
                // using the same gas - one is sure to be present
                theGasName = string.Format(u18N.QQQ_xxxCollisionGas, GCLists.GasIds.Display(aInfo.Gas)); 

                return CompareOnOffSetpoints(label + " " + theGasName, aMethod.StateN2Ar, aMethod.FlowN2Ar, bMethod.StateN2Ar, bMethod.FlowN2Ar, UnitsTypes.VialUnitsML);
			}

			// one gas not present - but which?
            theGasName = string.Format(u18N.QQQ_xxxCollisionGas, string.Empty).Trim();

            return CompareOnOffSetpoints(label + " " + theGasName, GCLists.GasIds.Display(aInfo.Gas), aMethod.StateN2Ar, aMethod.FlowN2Ar, GCLists.GasIds.Display(bInfo.Gas), bMethod.StateN2Ar, bMethod.FlowN2Ar, UnitsTypes.VialUnitsML);
		}
		
        public static AuditTrailEntryType CompareBoolSetpoints(string label, bool a, bool b)
		{
            var stra = a ? u18N.YES : u18N.NO;
            var strb = b ? u18N.YES : u18N.NO;

		    return CompareStringSetpoints(label, stra, strb);
		}

        public static AuditTrailEntryType CompareOnOffSetpoints(string label, string aMisc, OnOffState aOn, double aVal, string bMisc, OnOffState bOn, double bVal, UnitsTypes units)
		{
			// aMisc and bMisc is a text string that can preceed the OnOff + possible value portions of the string.
            var aStr = new StringBuilder(aMisc);
            var bStr = new StringBuilder(bMisc);

			if ((aOn == OnOffState.Off) && (bOn == OnOffState.Off))
			{
				return null;
			}

			if ((aOn == OnOffState.Off) && (bOn == OnOffState.On))
			{
                aStr.Append(" " + u18N.OFF);
                bStr.Append(" " + u18N.ON);

                if (bVal != -1.0)
				{
                    // -1 means we don't care about the state (don't print it).
                    var valueText = Units.RawToFormat(bVal, units, true);
                    bStr.Append(" " + valueText);
				}
			}

			if ((aOn == OnOffState.On) && (bOn == OnOffState.Off))
			{
                aStr.Append(" " + u18N.ON);
                bStr.Append(" " + u18N.OFF);

                if (aVal != -1.0)
				{
                    // -1 means we don't care about the state (don't print it).
                    var valueText = Units.RawToFormat(aVal, units, true);
                    aStr.Append(" " + valueText);
				}
			}

			if ((aOn == OnOffState.On) && (bOn == OnOffState.On))
			{
                aStr.Append(" " + u18N.ON);
                bStr.Append(" " + u18N.ON);

                if (aVal != -1.0)
				{
					// -1 means we don't care about the state (don't print it).
                    var valueText = Units.RawToFormat(aVal, units, true);
                    aStr.Append(" " + valueText);
				}

                if (bVal != -1.0)
				{
					// -1 means we don't care about the state (don't print it).
                    var valueText = Units.RawToFormat(bVal, units, true);
                    bStr.Append(" " + valueText);
				}
			}

		    return CompareStringSetpoints(label, aStr.ToString().Trim(), bStr.ToString().Trim());
		}

        public static AuditTrailEntryType CompareOnOffSetpoints(string label, OnOffState aOn, double aVal, OnOffState bOn, double bVal, UnitsTypes units)
		{
		    return CompareOnOffSetpoints(label, string.Empty, aOn, aVal, string.Empty, bOn, bVal, units);
		}

        public static AuditTrailEntryType CompareOnOffSetpoints(string label, bool aOn, double aVal, bool bOn, double bVal, UnitsTypes units)
		{
            return CompareOnOffSetpoints(label, string.Empty, aOn ? OnOffState.On : OnOffState.Off, aVal, string.Empty, bOn ? OnOffState.On : OnOffState.Off, bVal, units);
		}

        public static AuditTrailEntryType CompareOnOffSetpoints(string label, OnOffState a, OnOffState b)
		{
            return CompareOnOffSetpoints(label, a, -1.0, b, -1.0, UnitsTypes.Undefined);
		}
	}
}
