/*
 * Two token types; Bearer is 0 and the default.
 */
namespace Eltaria.DataObject.EnumObjects
{
    public enum TokenType
    {
        Bearer,
        Biometric
    }
}
