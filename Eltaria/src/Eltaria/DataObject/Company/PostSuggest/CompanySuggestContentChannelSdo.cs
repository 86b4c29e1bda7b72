/*
 * Pairs a channel's Guid Id with its display name, with no logic.
 */
using System;

namespace Eltaria.DataObject.Company.PostSuggest
{
    public class CompanySuggestContentChannelSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
