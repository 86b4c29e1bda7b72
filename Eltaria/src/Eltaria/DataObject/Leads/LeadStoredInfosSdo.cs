/*
 * Lead form values are stored as name, label, value and type entries, gathered in a list wrapper
 * that only allows adding and enumerating.
 */
using Eltaria.DataObject.EnumObjects;
using System.Collections;
using System.Collections.Generic;

namespace Eltaria.DataObject.Leads
{
    public class LeadStoredInfosSdo
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }

        public LeadStoredInfoTypeSdo InfoType { get; set; }

        public bool IsDisplayed { get; set; }
    }

    /// <summary>
    /// Exposing Add next to IEnumerable lets collection initializers fill it; there is no remove,
    /// count or index access.
    /// </summary>
    public class LeadStoredInfosListSdo : IEnumerable<LeadStoredInfosSdo>
    {
        private List<LeadStoredInfosSdo> storedInfo;

        public LeadStoredInfosListSdo()
        {
            storedInfo = new List<LeadStoredInfosSdo>();
        }

        public IEnumerator<LeadStoredInfosSdo> GetEnumerator()
        {
            return storedInfo.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return storedInfo.GetEnumerator();
        }

        public void Add(LeadStoredInfosSdo item)
        {
            storedInfo.Add(item);
        }
        /// <summary>
        /// Skips null items, whereas Add stores whatever it is given, null included.
        /// </summary>
        public void SafeAdd(LeadStoredInfosSdo item)
        {
            if (item != null)
                Add(item);
        }
    }
}
