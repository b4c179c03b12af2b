using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class WrapEnum<T>
    {
        public T Value { get; set; }
        public static object GetItem(ComboBox.ObjectCollection p0, T p1) { throw new System.NotImplementedException(); }
        public static void LoadList(ComboBox p0, T p1) { throw new System.NotImplementedException(); }
    }
}
