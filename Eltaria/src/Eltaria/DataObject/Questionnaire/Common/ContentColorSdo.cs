/*
 * Plain data holder for four colour strings: title and description text and background colours.
 */
namespace Eltaria.DataObject.Questionnaire.Common
{
    public class ContentColorSdo
    {
        public string TitleColor { get; set; }
        public string TitleBgColor { get; set; }
        public string DescColor { get; set; }
        public string DescBgColor { get; set; }
    }
}
