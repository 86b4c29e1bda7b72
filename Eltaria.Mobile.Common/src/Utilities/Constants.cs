/*
 * Shared strings: a password pattern that needs a digit, one of the listed symbols and at least
 * eight characters, plus two social base addresses.
 */
namespace Eltaria.Mobile.Common.Utilities
{
	public class Constants
	{
		public const string PasswordValidationRegex = "^((?=.*[0-9])(?=.*[/?!@#$€%^&*°²§'`~;:,_|[><\\]\\}\\{\\.\\(\\)\\=\\-\\+\\\\])(.){8,})$";

		public const string TwitterBaseUrl = "https://twitter.com/";

		public const string FacebookBaseUrl = "https://facebook.com/";
	}
}
