/*
 * Outcome of an access flow; Error is -1, below the default None at 0.
 */
namespace Eltaria.DataObject.AuthAndRegister
{
    public enum AccessWorkflowSdo
    {
        Error = -1,
        None = 0,
        Authentification = 1,
        Registration = 2,
        Unauthorized = 3,
        RegistrationNumber = 4
    }
}
