/*
 * Reports whether the user may submit any content: true when at least one of the seven Display
 * flags is set, and false when all are off.
 */
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CreateContentInfosExtensions
    {
        public static bool CanSubmit(this CreateContentInfosSdo item)
        {
            return (item.DisplayFacebook
                || item.DisplayKudos
                || item.DisplayUgcIdea
                || item.DisplayUgcLink
                || item.DisplayUgcPhoto
                || item.DisplayUgcVideo
                || item.DisplayUserRequest);
        }
    }
}
