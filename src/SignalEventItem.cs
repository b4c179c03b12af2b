/*
 * Display entry for a signal event. It shows a switch-to label built from a module name when one
 * is given. Otherwise it shows a localized label for the delay, freeze, resume and zero events, or
 * the enum name for any other event.
 */
using ContractType = Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
   /// <summary>
   /// Factoring this out of UserInputVar.Format_VarString
   /// </summary>
   public class SignalEventItem
   {
      // SignalDelayEvent is assigned the same value as denoted in the XML
      public const ContractType.SignalEvents SignalDelayEvent = (ContractType.SignalEvents)0;
      private string m_moduleDisplay;
      public string ModuleDisplay
      {
         get
         {
            // A module name supplied at construction takes precedence over the event label.
            if (this.m_moduleDisplay != null)
            {
               return m_moduleDisplay;
            }
            // The label is chosen on each read, so it does not matter that the constructor sets
            // ModuleDisplay before EventId.
            switch (EventId)
            {
               case SignalEventItem.SignalDelayEvent:
                  return u18N.SignalDelay;
               case ContractType.SignalEvents.Freeze:
                  return u18N.SignalFreeze;
               case ContractType.SignalEvents.Resume:
                  return u18N.SignalResume;
               case ContractType.SignalEvents.Zero:
                  return u18N.SignalZero;
               default:
                  return EventId.ToString();
            }
         }
         private set
         {
            // Null is ignored, so the one-argument constructor leaves the field null and the
            // getter falls back to the event label.
            if (value != null)
            {
               m_moduleDisplay = u18N.SignalSwitchTo + ": " + value; // acquisition
            }
         }
      }
      public ContractType.SignalEvents EventId { get; private set; }  // Corresponds to hydraulics signal ID

      private SignalEventItem(){}
      public SignalEventItem(ContractType.SignalEvents eventId) : this(null, eventId){}
      public SignalEventItem(string moduleDisplay, ContractType.SignalEvents eventId)
      {
         this.ModuleDisplay = moduleDisplay;
         this.EventId = eventId;
      }
      public override string ToString()
      {
         return this.ModuleDisplay;
      }
   }

}
