/*
 * Sender display name and address, a name and a custom-platform flag for outgoing mail.
 */
namespace Eltaria.DataObject.Communication
{
    public class MailOrgInfosSdo
    {
        public string EmailSenderDisplayName { get; set; }
        public string EmailSenderAddress { get; set; }
        public string Name { get; set; }
        public bool IsCustomPlatform { get; set; }
    }
}
