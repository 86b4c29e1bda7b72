/*
 * Names four special charts a statistics request can select.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public enum ParticularChart
    {
        UGCModeration,
        VennActivityDevices,
        UserActionsPercent,
        ExportMemberEngagementByGroup
    }
}
