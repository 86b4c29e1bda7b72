/*
 * Carries the user's content languages as a list of ordered culture objects.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Language;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users.Context
{
    public class SaveUserContentLanguagesRequest
    {
        public List<OrderedUserContentCultureSdo> UserContentLanguages { get; set; }
    }
}
