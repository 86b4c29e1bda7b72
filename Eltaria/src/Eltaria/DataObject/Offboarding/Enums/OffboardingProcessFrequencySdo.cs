/*
 * How often an offboarding process runs; Monthly is 0 and the default.
 */
namespace Eltaria.DataObject.Offboarding.Enums
{
    public enum OffboardingProcessFrequencySdo
    {
        Monthly,
        Quarterly,
        HalfYearly,
        Yearly
    }
}
