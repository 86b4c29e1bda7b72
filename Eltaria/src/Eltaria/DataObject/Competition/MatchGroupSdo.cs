/*
 * Holds the name, default name and colours of a match group, and can copy itself.
 */
namespace Eltaria.DataObject.Competition
{
    public class MatchGroupSdo
    {
        public string Name { get; set; }
        public string DefaultName { get; set; }
        public string Color { get; set; }
        public string TextColor { get; set; }

        public MatchGroupSdo Clone()
        {
            // Strings are immutable, so copying the references gives an independent copy.
            return new MatchGroupSdo()
            {
                Name = Name,
                DefaultName = DefaultName,
                Color = Color,
                TextColor = TextColor
            };
        }
    }
}
