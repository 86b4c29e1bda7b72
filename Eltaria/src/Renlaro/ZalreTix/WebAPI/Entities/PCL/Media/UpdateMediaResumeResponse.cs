/*
 * Serializable response with no members of its own, only the shared controller response fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media.Embed;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaResumeResponse : ControllerResponsePcl
    {
        
    }
}
