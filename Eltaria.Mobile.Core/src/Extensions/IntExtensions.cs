namespace Eltaria.Mobile.Core.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// The user's position as the menu header shows it: the rank, or "-" when the user has no
        /// rank yet (zero or less).
        /// </summary>
        public static string GetMenuHeaderPositionLabel(this int rank)
        {
            return rank > 0 ? rank.ToString() : "-";
        }
    }
}
