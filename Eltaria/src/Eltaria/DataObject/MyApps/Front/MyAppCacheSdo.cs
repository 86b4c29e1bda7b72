/*
 * Flattened app record with optional category, audience and media Guids, display text,
 * per-platform links, a browser flag and display options.
 */
using System;

namespace Eltaria.DataObject.MyApps.Front
{
    public class MyAppCacheSdo
    {
        public MyAppCacheSdo()
        {
        }

        public Guid Id { get; set; }
        public Guid CopId { get; set; }

        /// <summary>
        /// Nullable, so an app record may carry no category.
        /// </summary>
        public Guid? CatId { get; set; }

        public Guid? AudienceId { get; set; }

        public Guid? MediaId { get; set; }

        public string Name { get; set; }

        public string Publisher { get; set; }

        public string Description { get; set; }

        public string MedCode { get; set; }

        public string CultureName { get; set; }

        public int Position { get; set; }

        public string WebLink { get; set; }
        public string MobileLink { get; set; }
        public string IosMobileLink { get; set; }
        public string HuaweiMobileLink { get; set; }

        public bool OpenInBrowser { get; set; }
        /// <summary>
        /// Not initialized, so it is null until set; MyAppDisplayOptionsSdo.Default() supplies a
        /// non-popin value.
        /// </summary>
        public MyAppDisplayOptionsSdo DisplayOptions { get; set; }
    }
}
