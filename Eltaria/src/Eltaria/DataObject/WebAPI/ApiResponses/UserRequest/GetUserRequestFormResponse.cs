using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.User;
using Eltaria.DataObject.UserRequest;
using Eltaria.DataObject.UserRequest.Workflow;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    /// <summary>
    /// Request form data together with the request kinds the user may pick.
    /// </summary>
    public class GetUserRequestFormResponse : ControllerResponsePcl
    {
        public LanguageContentInfosSdo LangInfos { get; set; }

        public UserRequestFormSdo Result { get; set; }

        /// <summary>
        /// Not to confuse with Result.Kind.
        /// This is the list of available request kinds (the ones you dispose), ignoring Result
        /// </summary>
        public List<UserRequestFormKindSdo> Kinds { get; set; }

        /// <summary>
        /// Work period configurations offered on the form.
        /// </summary>
        public List<WorkPeriodConfigLightSdo> WorkPeriodConfigs { get; set; }

        public GetUserRequestFormResponse()
        {
        }
    }
}
