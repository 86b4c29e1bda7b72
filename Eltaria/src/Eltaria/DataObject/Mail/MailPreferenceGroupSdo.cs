/*
 * A titled group of mail preferences, with text and a position for ordering.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Mail
{
    public class MailPreferenceGroupSdo
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public int Position { get; set; }
        public List<MailPreferenceEntrySdo> Preferences { get; set; }
    }
}
