using Eltaria.Mobile.Common.Utilities.TextParsers.Models;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces
{
    /// <summary>
    /// Parser that follows the Try pattern: a false return means the text could not be parsed, and
    /// callers must check it before reading parsingResult.
    /// </summary>
    public interface ITextParser<T> where T : ParsingResult
    {
        /// <summary>
        /// Tries to parse the text.
        /// </summary>
        /// <returns>True if parsing succeeded.</returns>
        /// <param name="text">Text.</param>
        /// <param name="parsingResult">Parsing result.</param>
        bool TryParseText(string text, out T parsingResult);
    }
}
