/*
 * Returns the current user's pictures as a sequence of plain strings.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentUserPicturesResponse : ControllerResponsePcl
    {
        public IEnumerable<string> Pictures { get; set; }
    }
}
