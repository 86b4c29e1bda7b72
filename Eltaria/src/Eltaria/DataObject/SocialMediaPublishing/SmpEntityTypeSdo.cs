/*
 * Publishing entity kinds, each tagged with a ForeignKey attribute naming the entity of the same
 * name.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public enum SmpEntityTypeSdo
    {
        [ForeignKey("UserPublishing")]
        UserPublishing,
        
        [ForeignKey("PostShare")]
        PostShare,
    }
}
