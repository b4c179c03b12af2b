using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Shared helpers of the model: contract objects to and from XML, application settings with
    /// defaults, array helpers, ramp maths and ramp text, the saved GC model number and report
    /// column padding.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// GC model families that parts of the model check for with <see cref="IsGCModelNumber"/>.
        /// </summary>
        public enum GC78SeriesModelNumber
        {
            FOUNDATION = 0,
            FusionLS = 1,
            GC5977 = 2,
            GC6850 = 3,
            GC6890 = 4,
            GC7820 = 5,
            GC7820A = 6,
            GC7890 = 7,
            GC_6980 = 8,
            GC_78_Series_FID = 9,
            Maranelli = 10,
            OVEN = 11,
            SAM = 12,
            SO = 13,
            TOPPER = 14,
        }

        /// <summary>
        /// Separator between the groups of the ramp text (initial, each ramp, post-run).
        /// </summary>
        private const char RAMP_GROUP_SEPARATOR = '|';

        /// <summary>
        /// Separator between the numbers inside one group of the ramp text.
        /// </summary>
        private const char RAMP_FIELD_SEPARATOR = ';';

        /// <summary>
        /// The model name saved by <see cref="SetSavedModelNumber"/>, e.g. "Agilent 7890B".
        /// </summary>
        private static string m_savedModelNumber;

        /// <summary>
        /// Longest run time in minutes. Run times of 0 or above this are reported as this value.
        /// </summary>
        public static double MaxRunTime { get; set; } = 999.99;

        #region XML

        /// <summary>
        /// Serializes an object to indented XML text with <see cref="XmlSerializer"/> for type T.
        /// A null object gives an empty string.
        /// </summary>
        public static string PutToXml<T>(T obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (XmlWriter writer = XmlWriter.Create(text, settings))
                {
                    serializer.Serialize(writer, obj);
                }
                return text.ToString();
            }
        }

        /// <summary>
        /// Deserializes XML text made by <see cref="PutToXml{T}"/>. Null, empty or bad XML gives
        /// default(T) (null for the contract classes), never an exception.
        /// </summary>
        public static T GetFromXml<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StringReader reader = new StringReader(xml))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
                // XmlSerializer wraps XML and conversion errors in InvalidOperationException.
            }
            catch (XmlException)
            {
            }
            return default(T);
        }

        /// <summary>
        /// Text dump of an object for diagnostics: its XML, or its ToString() when it cannot be
        /// serialized. A null object gives "(null)".
        /// </summary>
        public static string ShowObject<T>(T obj)
        {
            if (obj == null)
            {
                return "(null)";
            }

            try
            {
                return PutToXml(obj);
            }
            catch (InvalidOperationException)
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// Compares two configurations through their XML text. The difference is empty when they
        /// are equal; otherwise it lists the differing lines, "- " for the first configuration and
        /// "+ " for the second, after a line giving the first differing line number.
        /// </summary>
        public static void AreEqual(GC_Configuration first, GC_Configuration second, out string difference)
        {
            string[] linesA = SplitLines(PutToXml(first));
            string[] linesB = SplitLines(PutToXml(second));

            // Skip the lines both texts share at the start and at the end; what remains between
            // them is the changed block.
            int start = 0;
            while (start < linesA.Length && start < linesB.Length && linesA[start] == linesB[start])
            {
                ++start;
            }
            int endA = linesA.Length;
            int endB = linesB.Length;
            while (endA > start && endB > start && linesA[endA - 1] == linesB[endB - 1])
            {
                --endA;
                --endB;
            }

            if (start == endA && start == endB)
            {
                difference = string.Empty;
                return;
            }

            StringBuilder report = new StringBuilder();
            report.AppendLine(string.Format(CultureInfo.InvariantCulture, "Configurations differ from line {0}:", start + 1));
            for (int i = start; i < endA; ++i)
            {
                report.AppendLine("- " + linesA[i]);
            }
            for (int i = start; i < endB; ++i)
            {
                report.AppendLine("+ " + linesB[i]);
            }
            difference = report.ToString();
        }

        /// <summary>
        /// Splits text into lines; empty text gives no lines.
        /// </summary>
        private static string[] SplitLines(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new string[0];
            }
            return text.Replace("\r\n", "\n").Split('\n');
        }

        #endregion

        #region Settings

        /// <summary>
        /// Reads an appSettings value of the application's configuration file and converts it to
        /// T. A missing key or a value that does not convert gives the default.
        /// </summary>
        public static T GetConfigSetting<T>(string key, T defaultValue)
        {
            string text;
            try
            {
                text = ConfigurationManager.AppSettings[key];
            }
            catch (ConfigurationErrorsException)
            {
                return defaultValue;
            }
            return ConvertSetting(text, defaultValue);
        }

        /// <summary>
        /// Reads an appSettings value from this library's own configuration file (GCModel.dll.config
        /// beside the assembly) and falls back to the application's configuration file. A missing
        /// key or a value that does not convert gives the default.
        /// </summary>
        public static T GetMyConfigSetting<T>(string key, T defaultValue)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(Utility).Assembly.Location);
                KeyValueConfigurationElement element = config.AppSettings.Settings[key];
                if (element != null)
                {
                    return ConvertSetting(element.Value, defaultValue);
                }
            }
            catch (ConfigurationErrorsException)
            {
            }
            catch (ArgumentException)
            {
            }
            return GetConfigSetting(key, defaultValue);
        }

        /// <summary>
        /// Converts setting text to T with the type's converter and the invariant culture; null or
        /// text that does not convert gives the default.
        /// </summary>
        private static T ConvertSetting<T>(string text, T defaultValue)
        {
            if (text == null)
            {
                return defaultValue;
            }

            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                object value = converter.ConvertFromInvariantString(text.Trim());
                return (value is T) ? (T)value : defaultValue;
            }
            catch (Exception ex) when (ex is FormatException || ex is NotSupportedException
                || ex is ArgumentException || ex is OverflowException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Parses an integer; text that is not an integer gives the default.
        /// </summary>
        public static int TryParseDefault(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        #endregion

        #region Arrays

        /// <summary>
        /// Length of an array; a null array has size 0.
        /// </summary>
        public static int ArraySize<T>(T[] array)
        {
            return (array == null) ? 0 : array.Length;
        }

        /// <summary>
        /// True when the array is null or has no elements.
        /// </summary>
        public static bool IsNullOrEmpty<T>(T[] array)
        {
            return (array == null) || (array.Length == 0);
        }

        /// <summary>
        /// Creates an array of the given size with every element a new T, so callers can set
        /// members of each slot straight away.
        /// </summary>
        public static T[] NewArray<T>(int size) where T : new()
        {
            T[] array = new T[Math.Max(0, size)];
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = new T();
            }
            return array;
        }

        /// <summary>
        /// Returns a copy of the array with the given size: elements past the new size are dropped
        /// and new slots get a new T. A null array gives a new array of new elements. The array
        /// passed in is not changed, so callers must use the result.
        /// </summary>
        public static T[] ResizeArray<T>(T[] array, int size) where T : new()
        {
            T[] resized = new T[Math.Max(0, size)];
            int kept = Math.Min(ArraySize(array), resized.Length);
            if (kept > 0)
            {
                Array.Copy(array, resized, kept);
            }
            for (int i = kept; i < resized.Length; ++i)
            {
                resized[i] = new T();
            }
            return resized;
        }

        #endregion

        #region Ramps

        /// <summary>
        /// True for the control modes that regulate flow (constant or programmed); all other modes
        /// regulate pressure or are off.
        /// </summary>
        public static bool IsFlowControl(ColumnFlowModeEnum mode)
        {
            // The other spellings (CFM_ConstantFlow, FlowProgram, SwitchingFlow, ...) share these values.
            return mode == ColumnFlowModeEnum.ConstantFlow
                || mode == ColumnFlowModeEnum.RampedFlow;
        }

        /// <summary>
        /// True for the control modes that follow a program (ramped flow or ramped pressure);
        /// constant modes and off are not ramped.
        /// </summary>
        public static bool IsRampedControl(ColumnFlowModeEnum mode)
        {
            // The other spellings (SwitchingPressure, numeric, ...) share these values.
            return mode == ColumnFlowModeEnum.RampedFlow
                || mode == ColumnFlowModeEnum.RampedPressure;
        }

        /// <summary>
        /// Minutes one ramp segment takes to go from the current value to its Next value at its
        /// Rate (units per minute; the sign of the rate is ignored).
        /// </summary>
        private static double SegmentRampTime(double from, RampSpec spec)
        {
            return Math.Abs(spec.Next - from) / Math.Abs(spec.Rate);
        }

        /// <summary>
        /// Number of ramp segments in use: segments up to, not including, the first one with rate
        /// 0, which ends the program.
        /// </summary>
        private static int ActiveSegments(RampControl ramp)
        {
            int count = 0;
            if (ramp.Ramp != null)
            {
                while (count < ramp.Ramp.Length && ramp.Ramp[count] != null && ramp.Ramp[count].Rate != 0)
                {
                    ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// Total program time in minutes: the initial hold plus, for each segment, the time to
        /// reach its Next value and its hold. A segment with rate 0 ends the program. A null ramp
        /// throws NullReferenceException, which the run time callers catch.
        /// </summary>
        public static double TotalRampTime(RampControl ramp)
        {
            double total = ramp.InitialHoldTime;
            double value = ramp.InitialValue;
            int segments = ActiveSegments(ramp);
            for (int i = 0; i < segments; ++i)
            {
                RampSpec spec = ramp.Ramp[i];
                total += SegmentRampTime(value, spec) + spec.HoldTime;
                value = spec.Next;
            }
            return total;
        }

        /// <summary>
        /// Setpoint of the program at a time in minutes from the start of the run. Before the
        /// start it is the initial value; after the last segment it stays at the last value. A
        /// segment with rate 0 ends the program.
        /// </summary>
        public static double RampValue(RampControl ramp, double time)
        {
            double value = ramp.InitialValue;
            double elapsed = ramp.InitialHoldTime;
            if (time <= elapsed)
            {
                return value;
            }

            int segments = ActiveSegments(ramp);
            for (int i = 0; i < segments; ++i)
            {
                RampSpec spec = ramp.Ramp[i];
                double rampTime = SegmentRampTime(value, spec);
                if (time < elapsed + rampTime)
                {
                    double direction = (spec.Next >= value) ? 1.0 : -1.0;
                    return value + direction * Math.Abs(spec.Rate) * (time - elapsed);
                }
                elapsed += rampTime + spec.HoldTime;
                value = spec.Next;
                if (time <= elapsed)
                {
                    return value;
                }
            }
            return value;
        }

        /// <summary>
        /// Highest setpoint the program reaches: the initial value and each segment's Next value
        /// (up to a segment with rate 0), plus the post-run value when includePostRun is true.
        /// </summary>
        public static double MaxRampValue(RampControl ramp, bool includePostRun)
        {
            double max = ramp.InitialValue;
            int segments = ActiveSegments(ramp);
            for (int i = 0; i < segments; ++i)
            {
                max = Math.Max(max, ramp.Ramp[i].Next);
            }
            if (includePostRun)
            {
                max = Math.Max(max, ramp.PostRunValue);
            }
            return max;
        }

        /// <summary>
        /// Writes a program as text that <see cref="StringToRamp"/> reads back:
        /// "initial; hold | rate; next; hold | ... | postrun", numbers in the invariant culture
        /// (raw units, times in minutes). The on/off state is not part of the text.
        /// </summary>
        public static string RampToString(RampControl ramp)
        {
            if (ramp == null)
            {
                return string.Empty;
            }

            string groupSeparator = " " + RAMP_GROUP_SEPARATOR + " ";
            string fieldSeparator = RAMP_FIELD_SEPARATOR + " ";
            StringBuilder text = new StringBuilder();
            text.Append(FormatNumber(ramp.InitialValue)).Append(fieldSeparator).Append(FormatNumber(ramp.InitialHoldTime));
            if (ramp.Ramp != null)
            {
                foreach (RampSpec spec in ramp.Ramp)
                {
                    if (spec == null)
                    {
                        continue;
                    }
                    text.Append(groupSeparator)
                        .Append(FormatNumber(spec.Rate)).Append(fieldSeparator)
                        .Append(FormatNumber(spec.Next)).Append(fieldSeparator)
                        .Append(FormatNumber(spec.HoldTime));
                }
            }
            text.Append(groupSeparator).Append(FormatNumber(ramp.PostRunValue));
            return text.ToString();
        }

        /// <summary>
        /// Reads the text of <see cref="RampToString"/>. The first group is "initial; hold" (the
        /// hold may be left out), each group of three is a segment "rate; next; hold", and a last
        /// group with one number is the post-run value (0 when absent). The state is left at its
        /// default for the caller to set. Text that does not match throws FormatException.
        /// </summary>
        public static RampControl StringToRamp(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new FormatException("Empty ramp text.");
            }

            string[] groups = text.Split(RAMP_GROUP_SEPARATOR);
            RampControl ramp = new RampControl();
            List<RampSpec> segments = new List<RampSpec>();

            for (int i = 0; i < groups.Length; ++i)
            {
                double[] fields = ParseFields(groups[i]);
                if (i == 0)
                {
                    if (fields.Length < 1 || fields.Length > 2)
                    {
                        throw new FormatException("Ramp text must start with \"initial; hold\": " + groups[i]);
                    }
                    ramp.InitialValue = fields[0];
                    ramp.InitialHoldTime = (fields.Length > 1) ? fields[1] : 0.0;
                }
                else if (fields.Length == 3)
                {
                    segments.Add(new RampSpec { Rate = fields[0], Next = fields[1], HoldTime = fields[2] });
                }
                else if (fields.Length == 1 && i == groups.Length - 1)
                {
                    ramp.PostRunValue = fields[0];
                }
                else
                {
                    throw new FormatException("Ramp segment must be \"rate; next; hold\": " + groups[i]);
                }
            }

            // No segments leaves Ramp unset, as for a constant setpoint.
            if (segments.Count > 0)
            {
                ramp.Ramp = segments.ToArray();
            }
            return ramp;
        }

        /// <summary>
        /// Parses the ';' separated numbers of one ramp text group.
        /// </summary>
        private static double[] ParseFields(string group)
        {
            string[] parts = group.Split(RAMP_FIELD_SEPARATOR);
            double[] fields = new double[parts.Length];
            for (int i = 0; i < parts.Length; ++i)
            {
                fields[i] = double.Parse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return fields;
        }

        /// <summary>
        /// Formats a number so it parses back to the same value.
        /// </summary>
        private static string FormatNumber(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        #endregion

        #region Model number

        /// <summary>
        /// Saves the model name of the GC being worked on (e.g. "Agilent 7890B"); the
        /// <see cref="IsGCModelNumber"/> checks test against it.
        /// </summary>
        public static void SetSavedModelNumber(string modelName)
        {
            m_savedModelNumber = modelName;
        }

        /// <summary>
        /// True when the saved model name names the given model. Numbered models match a word of
        /// the name that starts with the number ("7820" matches "Agilent 7820A"); named models match
        /// a word equal to the name; names of 6 or more characters also match inside the name with
        /// its separators removed ("Fusion LS", "78 Series FID"). No saved name matches nothing.
        /// </summary>
        public static bool IsGCModelNumber(GC78SeriesModelNumber model)
        {
            return ModelNameMatches(m_savedModelNumber, model);
        }

        /// <summary>
        /// The rule of <see cref="IsGCModelNumber"/> for a given model name.
        /// </summary>
        private static bool ModelNameMatches(string modelName, GC78SeriesModelNumber model)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return false;
            }

            string token = model.ToString().ToUpperInvariant().Replace("_", string.Empty);
            if (token.StartsWith("GC", StringComparison.Ordinal) && token.Length > 2 && char.IsDigit(token[2]))
            {
                token = token.Substring(2);
            }

            List<string> words = new List<string>();
            StringBuilder word = new StringBuilder();
            foreach (char c in modelName.ToUpperInvariant() + " ")
            {
                if (char.IsLetterOrDigit(c))
                {
                    word.Append(c);
                }
                else if (word.Length > 0)
                {
                    words.Add(word.ToString());
                    word.Clear();
                }
            }

            bool numbered = char.IsDigit(token[0]);
            foreach (string w in words)
            {
                string bare = (w.StartsWith("GC", StringComparison.Ordinal) && w.Length > 2) ? w.Substring(2) : w;
                if (numbered ? (w.StartsWith(token, StringComparison.Ordinal) || bare.StartsWith(token, StringComparison.Ordinal))
                             : (w == token))
                {
                    return true;
                }
            }
            return token.Length >= 6 && string.Concat(words).Contains(token);
        }

        /// <summary>
        /// The model name of the context's connection settings, or the saved model name when the
        /// context has none, or "GC" when neither is known. Used as a report's module name.
        /// </summary>
        public static string GetModelNumberFull(GCContextualMethod context)
        {
            string name = ContextModelName(context);
            return string.IsNullOrEmpty(name) ? u18N.GC : name;
        }

        /// <summary>
        /// True when the context describes a 7890B: its model name (or the saved one) says
        /// "7890B"; a name saying "7890A" or another model is not; a name of just "7890" or no
        /// name is decided by the GC application firmware revision, which starts with "B" on a
        /// 7890B.
        /// </summary>
        public static bool Is7890B(GCContextualMethod context)
        {
            string name = ContextModelName(context);
            if (!string.IsNullOrEmpty(name))
            {
                string upper = name.ToUpperInvariant();
                if (upper.Contains("7890B"))
                {
                    return true;
                }
                if (!ModelNameMatches(name, GC78SeriesModelNumber.GC7890) || upper.Contains("7890A"))
                {
                    return false;
                }
            }

            string revision = null;
            if (context != null && context.configuration != null && context.configuration.GCConfiguration != null
                && context.configuration.GCConfiguration.Fixed != null && context.configuration.GCConfiguration.Fixed.FWRevision != null)
            {
                revision = context.configuration.GCConfiguration.Fixed.FWRevision.GCApplication;
            }
            return !string.IsNullOrEmpty(revision) && char.ToUpperInvariant(revision.Trim()[0]) == 'B';
        }

        /// <summary>
        /// Model name from the context's connection settings, else the saved model name.
        /// </summary>
        private static string ContextModelName(GCContextualMethod context)
        {
            if (context != null && context.configuration != null && context.configuration.ConnectionSettings != null
                && !string.IsNullOrEmpty(context.configuration.ConnectionSettings.ModelName))
            {
                return context.configuration.ConnectionSettings.ModelName;
            }
            return m_savedModelNumber;
        }

        #endregion

        #region Report columns

        /// <summary>
        /// Pads text with spaces to a report column width. East-Asian wide and full-width
        /// characters take two columns, so the width is reduced by one for each of them. Text
        /// already as wide as the column is returned unchanged.
        /// </summary>
        public static string CompensateForUnicodeHalfWidth(string text, int width)
        {
            if (text == null)
            {
                text = string.Empty;
            }

            int wide = 0;
            foreach (char c in text)
            {
                if (IsWideCharacter(c))
                {
                    ++wide;
                }
            }
            return text.PadRight(Math.Max(0, width - wide));
        }

        /// <summary>
        /// True for characters shown two columns wide: Hangul Jamo, the CJK blocks (radicals,
        /// kana, ideographs, Yi, Hangul syllables, compatibility ideographs and forms) and the
        /// full-width forms. Characters outside the basic plane are two UTF-16 units already and
        /// need no compensation.
        /// </summary>
        private static bool IsWideCharacter(char c)
        {
            return (c >= '\u1100' && c <= '\u115F')
                || (c >= '\u2E80' && c <= '\uA4CF' && c != '\u303F')
                || (c >= '\uAC00' && c <= '\uD7A3')
                || (c >= '\uF900' && c <= '\uFAFF')
                || (c >= '\uFE30' && c <= '\uFE4F')
                || (c >= '\uFF00' && c <= '\uFF60')
                || (c >= '\uFFE0' && c <= '\uFFE6');
        }

        #endregion
    }
}
