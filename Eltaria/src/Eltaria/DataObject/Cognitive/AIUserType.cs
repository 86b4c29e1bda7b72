/*
 * Two AI user kinds; EndUser is 0 and the default.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum AIUserType
    {
        EndUser,
        PowerUser,
    }
}
