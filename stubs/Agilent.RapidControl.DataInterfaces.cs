// Stand-in for the data system's interfaces (Agilent.RapidControl.DataInterfaces): the injector
// information a data system reads from the instrument model.
namespace Agilent.RapidControl.DataInterfaces
{
    /// <summary>Injection locations of an instrument.</summary>
    public interface IRCInjectorInfo
    {
        /// <summary>One entry per injection location.</summary>
        IRCInjectLocationType[] InjectLocation { get; set; }
    }

    /// <summary>One injection location and its injectors.</summary>
    public interface IRCInjectLocationType
    {
        /// <summary>Name for "all injectors" at this location.</summary>
        string AllInjectorsName { get; set; }

        /// <summary>Injectors at this location.</summary>
        IRCInjectorDescription[] InjectorDescriptions { get; set; }

        /// <summary>Location id.</summary>
        string LocationID { get; set; }

        /// <summary>True when several injectors can inject at once.</summary>
        bool MultiInjectSupport { get; set; }

        /// <summary>Display name.</summary>
        string Name { get; set; }
    }

    /// <summary>One injector.</summary>
    public interface IRCInjectorDescription
    {
        /// <summary>Injector id.</summary>
        string ID { get; set; }

        /// <summary>Display name.</summary>
        string Name { get; set; }
    }
}
