/*
 * Describes one keyed section of a list: its key, its item count and its items.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels
{
    public interface ISectionViewModel
    {
        int Count { get; }
        IEnumerable<object> Objects { get; }
        string Key { get; }
    }
}
