/*
 * File formats for user synchronization: Xlsx 0, Xls 1, Csv 2.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum UserSynchronizationFileTypeSdo
    {
        Xlsx = 0,
        Xls = 1,
        Csv = 2
    }
}
