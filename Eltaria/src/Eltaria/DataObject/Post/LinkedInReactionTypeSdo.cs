/*
 * Reaction kinds whose Display order differs from their declaration order.
 */
namespace Eltaria.DataObject.Post
{
    public enum LinkedInReactionTypeSdo
    {
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        LIKE,
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        PRAISE,
        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        EMPATHY,
        [System.ComponentModel.DataAnnotations.Display(Order = 5)]
        INTEREST,
        /// <summary>
        /// APPRECIATION is declared fifth but has Order 3, so sorting by Display puts it after
        /// PRAISE and before EMPATHY.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        APPRECIATION,
        [System.ComponentModel.DataAnnotations.Display(Order = 6)]
        ENTERTAINMENT,
    }
}
