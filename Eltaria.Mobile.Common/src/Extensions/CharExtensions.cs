namespace Eltaria.Mobile.Common.Extensions
{
    /// <summary>
    /// The characters that start and end a mention or a link while text is typed.
    /// </summary>
    public static class CharExtensions
    {
        /// <summary>
        /// "@" starts a mention.
        /// </summary>
        public static bool IsAtCharacter(this char value)
        {
            return value == '@';
        }

        /// <summary>
        /// A space or a line break ends the name being searched after "@".
        /// </summary>
        public static bool IsBreakingSearchChar(this char value)
        {
            return value.IsLineBreakOrSpace();
        }

        /// <summary>
        /// A space, a tab or a line break.
        /// </summary>
        public static bool IsLineBreakOrSpace(this char value)
        {
            return value == ' ' || value == '\t' || value == '\n' || value == '\r';
        }
    }
}
