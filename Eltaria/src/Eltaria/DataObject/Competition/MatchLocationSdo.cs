/*
 * Describes where a match takes place (name, image, country and city) and can copy itself.
 */
namespace Eltaria.DataObject.Competition
{
    public class MatchLocationSdo
    {
        public string Name { get; set; }
        public string Image { get; set; }
        public string Country { get; set; }
        public string City { get; set; }

        public MatchLocationSdo Clone()
        {
            // The fields are immutable strings, so sharing them is enough for a separate copy.
            return new MatchLocationSdo()
            {
                Name = Name,
                Image = Image,
                Country = Country,
                City = City
            };
        }
    }
}
