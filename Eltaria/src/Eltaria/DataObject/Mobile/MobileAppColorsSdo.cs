/*
 * Pairs a background and a foreground color, both held as strings.
 */
namespace Eltaria.DataObject.Mobile
{
    public class MobileAppColorsSdo
    {
        public string BackgroundColor { get; set; }

        public string ForegroundColor { get; set; }
    }
}
