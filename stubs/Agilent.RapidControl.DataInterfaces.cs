using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace Agilent.RapidControl.DataInterfaces
{
    public interface IRCInjectorInfo
    {
        IRCInjectLocationType[] InjectLocation { get; set; }
    }
    public interface IRCInjectorDescription
    {
    }
    public interface IRCInjectLocationType
    {
        IRCInjectorDescription[] InjectorDescriptions { get; set; }
        string LocationID { get; set; }
    }
}
