/*
 * One sort rule for the account list: field, direction, and a priority among rules.
 */
namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountListSortingSdo
    {
        public SocialAccountListSortingFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
