/*
 * Values start at 1, so an unset field holds 0, which matches no member.
 */
namespace Eltaria.DataObject.Company
{
    public enum CompanyPaymentTypeSdo
    {
        Freemium = 1,
        Demo = 2,
        Premium = 3,
        Out = 4
    }
}
