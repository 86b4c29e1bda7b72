/*
 * Interface culture and communication email address used when mailing a user.
 */
namespace Eltaria.DataObject.Mail
{
    public class UserMailInfoSdo
    {
        public string InterfaceCulture { get; set; }
        public string CommunicationEmail { get; set; }
    }
}
