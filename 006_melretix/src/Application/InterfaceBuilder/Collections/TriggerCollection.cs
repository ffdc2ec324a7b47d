/*
 * Gathers triggers and relays the Fired event of each trigger added through Add as one TriggerSet
 * event, so a listener subscribes once for the whole collection.
 */
using System.Collections.Generic;
using melretix.Collections.Generic;

namespace melretix.Application.InterfaceBuilder.Collections
{
    public class TriggerCollection : GenericListCollectionBase<Trigger>
    {
        #region IList<Trigger> Members

        public override void Add(Trigger value)
        {
            base.Add(value);
            // Subscribing after base.Add means a value rejected by validation, such as null,
            // throws before any handler is attached.
            value.Fired += new ParameterlessEventHandler(Trigger_Fired);
        }

        void Trigger_Fired()
        {
            if (TriggerSet != null)
                TriggerSet();
        }

        public event ParameterlessEventHandler TriggerSet;

        #endregion
    }

}
