/*
 * Defines a refusal template keyed by culture name with a default flag, and a controller response
 * that returns a list of these templates.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Refusal
{
    public class PostCustomRefusalTemplateSdo
    {
        public string CultureName { get; set; }
        public string Template { get; set; }
        public bool IsDefault { get; set; }
    }

    public class PostCustomRefusalTemplatesResponseSdo : ControllerResponsePcl
    {
        public IList<PostCustomRefusalTemplateSdo> RefusalTemplates  { get; set; }
    }
}
