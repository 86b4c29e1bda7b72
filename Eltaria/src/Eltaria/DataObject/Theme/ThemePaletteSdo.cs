/*
 * Pairs a background image code with a serialized colour palette string.
 */
namespace Eltaria.DataObject.Theme
{
	public class ThemePaletteSdo
	{
		public string BackgroundImageCode { get; set; }
		public string ColorPaletteSerialized { get; set; }
	}
}
