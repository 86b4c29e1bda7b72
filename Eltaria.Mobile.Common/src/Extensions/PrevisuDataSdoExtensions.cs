/*
 * Null-or-empty tests for a link preview. The negated form also works on null because an extension
 * method accepts a null receiver.
 */
using Eltaria.DataObject.Post.Share;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class PrevisuDataSdoExtensions
    {
        public static bool IsNullOrEmpty(this PrevisuDataSdo preview)
        {
            return preview == null || preview.IsEmpty;
        }

        public static bool IsNotNullOrEmpty(this PrevisuDataSdo preview)
        {
            return !preview.IsNullOrEmpty();
        }
    }
}
