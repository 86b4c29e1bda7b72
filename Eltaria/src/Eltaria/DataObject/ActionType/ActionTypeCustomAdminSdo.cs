/*
 * Adds settable Title, Text, NotifText and Image strings; this Title hides the computed Title of
 * ActionTypeCustomSdo.
 */
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.ActionType
{
    public class ActionTypeCustomAdminSdo : ActionTypeCustomSdo
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string NotifText { get; set; }

        public string Image { get; set; }
    }
}
