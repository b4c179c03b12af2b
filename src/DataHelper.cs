using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.DataHelper
{
    /// <summary>
    /// Injector information handed to the data system: one entry per injection location.
    /// </summary>
    public class InjectorInfoHelper : IRCInjectorInfo
    {
        /// <summary>The injection locations (front, back, ...).</summary>
        public IRCInjectLocationType[] InjectLocation { get; set; }
    }

    /// <summary>
    /// One injection location and the injectors that can inject there.
    /// </summary>
    public class InjectLocationTypeHelper : IRCInjectLocationType
    {
        /// <summary>Name shown for "all injectors" at this location.</summary>
        public string AllInjectorsName { get; set; }

        /// <summary>The injectors at this location.</summary>
        public IRCInjectorDescription[] InjectorDescriptions { get; set; }

        /// <summary>Id of the location.</summary>
        public string LocationID { get; set; }

        /// <summary>True when several injectors can inject at once.</summary>
        public bool MultiInjectSupport { get; set; }

        /// <summary>Display name of the location.</summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// One injector: its id and display name.
    /// </summary>
    public class InjectorDescriptionHelper : IRCInjectorDescription
    {
        /// <summary>Id of the injector.</summary>
        public string ID { get; set; }

        /// <summary>Display name of the injector.</summary>
        public string Name { get; set; }
    }
}
