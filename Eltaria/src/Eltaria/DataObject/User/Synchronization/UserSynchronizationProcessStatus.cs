/*
 * Status of a synchronization process; Unknow is 0, which makes it the default value.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum UserSynchronizationProcessStatus
    {
        Unknow=0,
        Waiting = 1,
        InProgress = 2,
        Success = 3,
        NonCriticalError = 4,
        CriticalError = 5
    }
}
