/*
 * Patch request for user content that requires the user content kind in addition to the inherited
 * discriminator.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Content.UserContent
{
    public class PatchBaseUserContentCreationSdo : PatchBaseContentCreationSdo
    {
        [Required]
        public UserContentCreationDiscriminatorSdo UserContentDiscriminator { get; set; }
    }
}
