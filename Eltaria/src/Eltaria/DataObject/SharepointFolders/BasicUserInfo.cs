/*
 * Email and display name of a user, with initials and a color both derived from DisplayName, so
 * DisplayName must not be null.
 */
using System;
using System.Linq;

namespace Eltaria.DataObject.SharepointFolders
{
    public class BasicUserInfo
    {
        public string Email { get; set; }
        public string DisplayName { get; set; }

        public string DisplayInitial { get { return GetInitial(); } }


        public string Color
        {
            get
            {
                // Hex of the name's hash code with no padding, e.g. hash 255 gives #ff.
                return "#" + Convert.ToString(DisplayName.GetHashCode(), 16);
            }
        }

        public string GetInitial()
        {
            var splittedUser = DisplayName.ToUpperInvariant().Split(' ');

            // Only the first two space-separated words count, e.g. "ab cd ef" gives AC and "ab"
            // gives A.
            var last = splittedUser.Length > 1 ? splittedUser[1].FirstOrDefault().ToString() : string.Empty;

            return $"{splittedUser[0].FirstOrDefault()}{last}";
        }
    }
}
