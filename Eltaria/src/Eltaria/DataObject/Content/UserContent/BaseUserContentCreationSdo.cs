/*
 * Base creation request for user content. Its constructor fixes the base discriminator to
 * UserContent and records which kind of user content is being created. The kind is marked required
 * for validation, and the delegator id is optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Content.UserContent
{
    public class BaseUserContentCreationSdo : BaseContentCreationSdo
    {
        public BaseUserContentCreationSdo(UserContentCreationDiscriminatorSdo userContentDiscriminator) : base(
            ContentCreationDiscriminatorSdo.UserContent)
        {
            UserContentDiscriminator = userContentDiscriminator;
        }

        [Required]
        public UserContentCreationDiscriminatorSdo UserContentDiscriminator { get; set; }

        public Guid? DelegatorUserId { get; set; }
    }
}
