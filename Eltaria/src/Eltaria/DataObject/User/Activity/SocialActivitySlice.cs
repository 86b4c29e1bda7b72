/*
 * Describes one pie slice by name, with an integer Y value, a percentage, and separate like and
 * share counts.
 */
namespace Eltaria.DataObject.User.Activity
{
    public class SocialActivitySlice
    {
        public string Name { get; set; }

        public int Y { get; set; }

        public double PerCent { get; set; }

        public int LikesCount { get; set; }

        public int SharesCount { get; set; }
    }
}
