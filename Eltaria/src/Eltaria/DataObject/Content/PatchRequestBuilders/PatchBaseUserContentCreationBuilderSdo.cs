using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Content.UserContent;
using System.Collections.Generic;

namespace Eltaria.DataObject.Content.PatchRequestBuilders
{
    /// <summary>
    /// Base for builders of patches on a user content of one kind, whose localized contents are of
    /// type TContent. Each request it starts carries the user content discriminator.
    /// </summary>
    public abstract class PatchBaseUserContentCreationBuilderSdo<TContent> : PatchBaseContentCreationBuilderSdo<PatchBaseUserContentCreationSdo>
        where TContent : LocalizedBaseUserContentCreationSdo
    {
        private readonly UserContentCreationDiscriminatorSdo _userContentDiscriminator;

        /// <summary>
        /// The base constructor has already created the first request before the discriminator is
        /// stored, so it is set on that request here.
        /// </summary>
        protected PatchBaseUserContentCreationBuilderSdo(UserContentCreationDiscriminatorSdo userContentDiscriminator)
        {
            _userContentDiscriminator = userContentDiscriminator;
            Request.UserContentDiscriminator = userContentDiscriminator;
        }

        protected override void InitializeRequestImpl()
        {
            Request = new PatchBaseUserContentCreationSdo
            {
                Discriminator = ContentCreationDiscriminatorSdo.UserContent,
                UserContentDiscriminator = _userContentDiscriminator
            };
        }

        /// <summary>
        /// Reads an operation's value as the localized contents of this kind.
        /// </summary>
        protected abstract List<TContent> GetValueAsListOfContents(PatchOperationCombined operation);
    }
}
