using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.GC
{
    public static class Ramp
    {
        public static object SetNewRuntime(double p0, object p1) { throw new System.NotImplementedException(); }
    }
}
