/*
 * Response pairing one user request object with uploader information. Both stay null until
 * assigned, and the constructor adds nothing beyond the base default constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.User;
using Eltaria.DataObject.UserRequest;
using Eltaria.DataObject.UserRequest.Workflow;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class GetRequestDetailResponse : ControllerResponsePcl
    {
        public UserRequestSdo Result { get; set; }

        public UploaderInfosSdo UploaderInfos { get; set; }

        public GetRequestDetailResponse()
        {
        }
    }
}
