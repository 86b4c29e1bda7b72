/*
 * Request body holding a list of refusal templates, reusing the template type declared for the
 * response.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Refusal
{
    public class PostCustomRefusalTemplatesSynchronizeRequestSdo
    {
        public IList<PostCustomRefusalTemplateSdo> RefusalTemplates { get; set; }
    }
}
