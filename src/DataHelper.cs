using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.DataHelper
{
    public class InjectorInfoHelper : IRCInjectorInfo
    {
        public IRCInjectLocationType[] InjectLocation { get; set; }
    }
    public class InjectLocationTypeHelper : IRCInjectLocationType
    {
        public string AllInjectorsName { get; set; }
        public IRCInjectorDescription[] InjectorDescriptions { get; set; }
        public string LocationID { get; set; }
        public bool MultiInjectSupport { get; set; }
        public string Name { get; set; }
    }
    public class InjectorDescriptionHelper : IRCInjectorDescription
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
