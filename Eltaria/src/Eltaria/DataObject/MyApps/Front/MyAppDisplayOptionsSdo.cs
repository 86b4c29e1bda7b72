/*
 * Display settings for an app: a popin flag, optional width and height, an Allow string and a
 * popin theme.
 */
namespace Eltaria.DataObject.MyApps.Front
{
    public class MyAppDisplayOptionsSdo
    {
        public MyAppDisplayOptionsSdo()
        {
        }

        /// <summary>
        /// Only IsPopin is set; Width, Height, Allow and PopinTheme stay null.
        /// </summary>
        public static MyAppDisplayOptionsSdo Default()
        {
            return new MyAppDisplayOptionsSdo { IsPopin = false };
        }

        public bool IsPopin { get; set; }

        public int? Width { get; set; }

        public int? Height { get; set; }

        public string Allow { get; set; }

        public string PopinTheme { get; set; }
    }
}
