using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Theme
{
	public class ThemeTemplateSdo
	{
		public Guid Id { get; set; }
		public string Title { get; set; }
    public MediaUploadSdo Media { get; set; }
    public string ColorPaletteSerialized { get; set; }
    public ThemeTypeSdo Type { get; set; }
		public bool IsDefault { get; set; }

		/// <summary>
		/// Indicates if this theme is among the pre-vetted Eltaria iteration of themes (is in PublicData/Theme folder in scc)
		/// </summary>
		public bool IsPreset { get; set; }

		/// <summary>
		/// Indicates if this theme drew its palette from Eltaria standard palette selection (in PublicData/SocialFormsPalettes folder in scc)
		/// </summary>
		public bool IsEltaria { get; set; }
	}
}
