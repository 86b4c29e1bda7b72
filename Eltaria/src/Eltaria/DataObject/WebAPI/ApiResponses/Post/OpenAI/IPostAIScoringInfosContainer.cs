/*
 * Contract with a read-only PotId Guid, a nullable State that may be absent, and a settable
 * AIScoringInfos property.
 */
using System;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.OpenAI
{
    public interface IPostAIScoringInfosContainer
    {
        Guid PotId { get; }
        PostSocStateSdo? State { get; }
        PostAIScoringInfos AIScoringInfos { get; set; }
    }
}
