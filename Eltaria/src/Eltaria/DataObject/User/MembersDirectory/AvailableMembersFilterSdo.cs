/*
 * Filter descriptions for the members directory. An abstract base holds the label and type, a
 * boolean filter holds one value, and a list filter holds labelled choices. The base type is bound
 * to MembersFilterConverter for Newtonsoft.Json, so it reads and writes every subclass.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Members;
using System.Collections.Generic;

namespace Eltaria.DataObject.User.MembersDirectory
{
    [JsonConverter(typeof(MembersFilterConverter))]
    public abstract class AvailableMembersFilterSdo
    {
        protected AvailableMembersFilterSdo()
        { }

        /// <summary>
        /// The subclass constructors pass a fixed Type here, Boolean or List, so Type matches the
        /// subclass when one is built through them. The parameterless constructors leave Type at
        /// its enum default.
        /// </summary>
        protected AvailableMembersFilterSdo(AvailableMembersFilterTypeSdo type, string label)
        {
            Type = type;
            Label = label;
        }

        public string Label { get; set; }
        public AvailableMembersFilterTypeSdo Type { get; set; }
    }

    public class BooleanAvailableMembersFilterSdo : AvailableMembersFilterSdo
    {
        /// <summary>
        /// Leaves Label, Type and Value unset; Type keeps its enum default until assigned.
        /// </summary>
        public BooleanAvailableMembersFilterSdo()
        {
        }

        public BooleanAvailableMembersFilterSdo(string label, MembersFilterValueSdo value) : base(AvailableMembersFilterTypeSdo.Boolean, label)
        {
            Value = value;
        }

        public MembersFilterValueSdo Value { get; set; }
    }

    public class ListAvailableMembersFilterSdo : AvailableMembersFilterSdo
    {
        public ListAvailableMembersFilterSdo()
        {
        }

        public ListAvailableMembersFilterSdo(string label, IEnumerable<ListItemAvailableMembersFilterSdo> availableFilters) : base(AvailableMembersFilterTypeSdo.List, label)
        {
            AvailableFilters = availableFilters;
        }

        public IEnumerable<ListItemAvailableMembersFilterSdo> AvailableFilters { get; set; }
    }

    /// <summary>
    /// Has no parameterless constructor, only the one that takes both a label and a value.
    /// </summary>
    public class ListItemAvailableMembersFilterSdo
    {
        public ListItemAvailableMembersFilterSdo(string label, MembersFilterValueSdo value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; set; }
        public MembersFilterValueSdo Value { get; set; }
    }
}
