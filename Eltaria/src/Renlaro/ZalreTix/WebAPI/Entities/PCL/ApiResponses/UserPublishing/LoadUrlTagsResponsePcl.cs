/*
 * Returns the website Og tags for a URL in user publishing as one object.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPublishing
{
    public class LoadUrlTagsResponsePcl : ControllerResponsePcl
    {
        public WebsiteOgTagsSdo WebsiteOgTags { get; set; }
    }
}
