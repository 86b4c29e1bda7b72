/*
 * Holds an app's display details: logo, name, colors, a default logo and a default-app flag.
 */
namespace Eltaria.DataObject.Mobile
{
    public class MobileAppInfosSdo
    {
        public string Logo { get; set; }

        public string AppName { get; set; }

        public string BackgroundColor { get; set; }

        public string TextColor { get; set; }

        public string DefaultLogo { get; set; }

        public bool IsDefaultApp { get; set; }
    }
}
