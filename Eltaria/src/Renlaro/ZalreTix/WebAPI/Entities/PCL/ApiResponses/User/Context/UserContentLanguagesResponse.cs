/*
 * Returns the user's content cultures, each an ordered entry so the client can keep their ranking.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Language;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class UserContentLanguagesResponse : ControllerResponsePcl
    {
        public IEnumerable<OrderedUserContentCultureSdo> Cultures { get; set; }
    }
}
