/*
 * Returns the content languages that can be chosen, each carrying its order as an
 * OrderedLanguageSdo.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Language;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class AvailableContentLanguagesResponse : ControllerResponsePcl
    {
        public IEnumerable<OrderedLanguageSdo> AvailableContentLanguages { get; set; }
    }
}
