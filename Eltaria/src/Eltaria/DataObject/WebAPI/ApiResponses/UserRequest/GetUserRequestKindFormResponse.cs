/*
 * Response for a request kind edit form, pairing language content information with a list of
 * editable kind entries. Both stay null until set, and the constructor adds no logic.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class GetUserRequestKindFormResponse : ControllerResponsePcl
    {
        public LanguageContentInfosSdo LangInfos { get; set; }

        public List<UserRequestFormKindEditSdo> ContentList { get; set; }

        public GetUserRequestKindFormResponse()
        {
        }
    }
}
