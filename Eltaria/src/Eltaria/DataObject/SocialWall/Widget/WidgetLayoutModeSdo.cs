/*
 * Widget layout modes, valued by position from OneBig_in_4Small 0 to SixSmall 6.
 */
namespace Eltaria.DataObject.SocialWall.Widget
{
    public enum WidgetLayoutModeSdo
    {
        OneBig_in_4Small,
        OneBig_vs_4Small,
        OneSmall,
        TwoSmall,
        OneBig,
        FourSmall,
        SixSmall
    }
}
