/*
 * One per-culture text variant of a custom action, matched on CultureName; IsDefault marks the
 * fallback entry.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.ActionType
{
    public class ActionTypeCustomContentSdo
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string NotifText { get; set; }

        public string CultureName { get; set; }

        public bool IsDefault { get; set; }
    }
}
