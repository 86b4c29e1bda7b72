/*
 * Eight dashboard list columns valued 0 to 7; Name is the default.
 */
namespace Eltaria.DataObject.Communication.Filters
{
    public enum DashboardListFieldSdo
    {
        Name,
        SendDate,
        UserName,
        NbTargeted,
        NbSend,
        NbOpen,
        NbClic,
        AudienceName,
    }
}
