namespace Eltaria.DataObject.Newsletter
{
    using System;

    /// <summary>
    /// Represents content of newsletter section
    /// </summary>
    public abstract class NewsletterSectionContentSdo
    {
        /// <summary>
        /// Gets or sets the culture name of this content.
        /// </summary>
        public string CultureName { get; set; }

        /// <summary>
        /// Gets or sets the value that indicates whether the culture of this content is the default culture.
        /// </summary>
        public bool IsDefaultCulture { get; set; }

        /// <summary>
        /// Gets or sets the value that indicates whether this content is active.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the title of this content.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of this content.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
    }
}
