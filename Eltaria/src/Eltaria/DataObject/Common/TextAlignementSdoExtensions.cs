namespace Eltaria.DataObject.Common
{
    public static class TextAlignementSdoExtensions
    {
        /// <summary>
        /// Renvoi la chaine attendue au niveau du css.
        /// </summary>
        /// <returns>La chaine envoyée par le back</returns>
        public static string GetCssAttribute(this TextAlignementSdo tas)
        {
            // Uses the lowercased member name, so renaming an enum member changes the CSS value
            // that is emitted.
            return tas.ToString().ToLowerInvariant();
        }
    }
}
