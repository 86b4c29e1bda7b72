/*
 * Returns the list of top posts with their statistics inside the shared controller response.
 */
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.PermissionScope;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class TopPostDataResponsePcl : ControllerResponsePcl
    {
        public List<TopPostSdo> TopPostList { get; set; }

        public TopPostDataResponsePcl() { }
    }
}
