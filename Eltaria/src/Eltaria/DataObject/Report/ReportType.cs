/*
 * Report kinds; the single member AdminMainStats has value 0.
 */
namespace Eltaria.DataObject.Report
{
    public enum ReportType
    {
        AdminMainStats
    }
}
