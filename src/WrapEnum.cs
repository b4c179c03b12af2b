using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// A combo box item holding an enum value and showing its display text.
    /// </summary>
    public class WrapEnum<T>
    {
        /// <summary>
        /// Wraps a value.
        /// </summary>
        public WrapEnum(T value)
        {
            Value = value;
        }

        /// <summary>The wrapped value.</summary>
        public T Value { get; private set; }

        /// <summary>
        /// Display text of the value: the GCLists text for device types, valve types and thermal
        /// aux positions, otherwise the value's name.
        /// </summary>
        public override string ToString()
        {
            object value = Value;
            if (value is DeviceTypeID)
            {
                return GCLists.DeviceTypeIds.Display((DeviceTypeID)value);
            }
            if (value is ValveType)
            {
                return GCLists.ValveTypeIds.Display((ValveType)value);
            }
            if (value is PositionID)
            {
                return GCLists.PositionIds.Display((PositionID)value);
            }
            return (value == null) ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Adds one item for the value to the combo box. A value already in the list (also when
        /// it is spelt another way) is not added again. The selection is not changed.
        /// </summary>
        public static void LoadList(ComboBox combo, T value)
        {
            if (GetItem(combo.Items, value) == null)
            {
                combo.Items.Add(new WrapEnum<T>(value));
            }
        }

        /// <summary>
        /// The item of the list that wraps the value, or null when there is none.
        /// </summary>
        public static WrapEnum<T> GetItem(ComboBox.ObjectCollection items, T value)
        {
            foreach (object item in items)
            {
                WrapEnum<T> wrapped = item as WrapEnum<T>;
                if (wrapped != null && EqualityComparer<T>.Default.Equals(wrapped.Value, value))
                {
                    return wrapped;
                }
            }
            return null;
        }
    }
}
