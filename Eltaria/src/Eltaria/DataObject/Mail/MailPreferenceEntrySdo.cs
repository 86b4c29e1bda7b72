/*
 * One mail preference: display text, preference type and whether it is on.
 */
using System;
namespace Eltaria.DataObject.Mail
{
    public class MailPreferenceEntrySdo
    {
        public string Text { get; set; }
        public MailPreferenceTypeSdo Type { get; set; }
        public bool Value { get; set; }
    }
}
