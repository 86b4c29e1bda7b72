namespace Renlaro.Eltaria.Mobile.Droid.Views
{
    /// <summary>
    /// Text sizes (sp) the screens share below the standard size: small for secondary labels, extra
    /// small for the smallest captions, on the scale ThemeHelper's standard (15) and date (11) sizes
    /// belong to.
    /// </summary>
    public static class ViewsConstants
    {
        public const float FontSize_S = 13f;
        public const float FontSize_XS = 11f;
    }
}
