namespace Eltaria.Mobile.Common.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The data objects' ToEnumSafe: the name as written or in common casings, else null.
        /// </summary>
        public static T? ToEnumSafe<T>(this string s) where T : struct
        {
            return Eltaria.DataObject.Extensions.EnumExtensions.ToEnumSafe<T>(s);
        }
    }
}
