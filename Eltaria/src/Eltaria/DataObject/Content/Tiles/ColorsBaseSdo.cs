/*
 * Color settings for tiles, kept as plain strings. The base type covers the title text and the
 * background, and the full type adds header, description and button colors.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public class ColorsBaseSdo
    {
        public string TitleForeground { get; set; }
        public string Background { get; set; }
    }

    public class ColorsFullSdo : ColorsBaseSdo
    {
        public string HeaderForeground { get; set; }
        public string HeaderBackground { get; set; }
        public string DescriptionForeground { get; set; }
        public string ButtonForeground { get; set; }
        public string ButtonBackground { get; set; }
    }
}
