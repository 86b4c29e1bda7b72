/*
 * Adds to the content patch payload a discriminator that picks the call-to-action content type.
 */
using Eltaria.DataObject.Common.PatchRequest;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Content.Ctas
{
    /// <summary>
    /// Used for the patch /api/content 
    /// </summary>
    public class PatchBaseCtaContentCreationSdo : PatchBaseContentCreationSdo
    {
        /// <summary>
        /// Required, so model validation rejects a patch without it.
        /// </summary>
        [Required]
        public CtaContentTypeDiscriminatorSdo CtaDiscriminator { get; set; }
    }
}
