using System.Text.RegularExpressions;

namespace Eltaria.DataObject.WebAPI.SMS
{
    public class PhoneNumberRequest
    {
        public string PhoneNumber { get; set; }
        public string CountryCode { get; set; }

        public bool IsValid()
        {
            //Validation du numéro conformément au norme E164 (https://en.wikipedia.org/wiki/E.164),
            //Format Intenational commençant par un '+' suivi de 1 une chiffre 1-9 puis de 14 chiffres 0-9 max.
            Regex r = new Regex(@"^\+?[1-9]\d{1,14}$");
            // The leading '+' is optional, then 2 to 15 digits starting 1-9. "+33612345678" passes
            // and "0612345678" fails. CountryCode is not checked.
            return r.IsMatch(PhoneNumber);
        }
    }
}
