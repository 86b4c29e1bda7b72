/*
 * Base for parse results: the text after markup was rewritten.
 */
namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models
{
	public class ParsingResult
	{
		public string ParsedString { get; set; }
	}
}
