/*
 * Reports a theme save: its title, success and whether it added one.
 */
namespace Eltaria.DataObject.Theme
{
	public class ThemeSaveResponseSdo
    {
		public string Title { get; set; }
		public bool Success { get; set; }
		public bool IsAdd { get; set; }
	}
}
