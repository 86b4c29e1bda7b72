/*
 * Holds one set of translatable texts for a badge criterion's content, one string per text.
 */
namespace Eltaria.DataObject.Badge.Trads
{
    public class BadgeCriteriaContentTradSdo
    {
        public string RemainText { get; set; }
        public string Description { get; set; }
        public string RemainOneText { get; set; }
        public string Name { get; set; }
        public string WofNbWin { get; set; }
        public string WofNbWinMany { get; set; }
    }
}
