/*
 * Custom DOM and CSS for a widget page. Both Has methods treat null, empty and whitespace-only
 * values as absent.
 */
namespace Eltaria.DataObject.Widget
{
    public class WidgetPageConfigSdo
    {
        public WidgetPageConfigSdo()
        {
        }

        public string CustomDom { get; set; }

        public string CustomCss { get; set; }

        public bool HasCustomDom()
        {
            return !string.IsNullOrWhiteSpace(CustomDom);
        }

        public bool HasCustomCss()
        {
            return !string.IsNullOrWhiteSpace(CustomCss);
        }
    }
}
