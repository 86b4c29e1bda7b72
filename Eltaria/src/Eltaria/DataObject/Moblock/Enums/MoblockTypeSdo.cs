/*
 * Holds the Moblock kinds and the tile sizes, both explicitly numbered from 0.
 */
namespace Eltaria.DataObject.Moblock.Enums
{
    public enum MoblockTypeSdo
    {
        /// <summary>
        /// Other is 0, so an unset Moblock kind reads as Other.
        /// </summary>
        Other = 0,
        Channel = 1,
        MyEltaria = 2,
        Trending = 3,
        Gamification = 4,
        Challenge = 5,
        Pinned = 6,
        Wall = 7,
        Campaign = 8,
        MyContent = 9,
        SelectedPosts = 10
    }

    /// <summary>
    /// TileSizeType: to adjust the frontend element height
    /// </summary>
    public enum TileSizeTypeSdo
    {
        /// <summary>
        /// Default is 0, so an unset tile size reads as Default.
        /// </summary>
        Default = 0,
        Small = 1,
        Medium = 2,
        Large = 3
    }
}
