/*
 * Edit payload for an app. IsValid returns false at the first failed rule: each content entry
 * needs a non-blank Name and an absolute WebLink, Position must be non-negative, a set MobileLink
 * must be absolute, and CatId must be present.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.MyApps.Enums;

namespace Eltaria.DataObject.MyApps.Admin
{
    public class MyAppEditSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public List<MyAppContentSdo> Content { get; set; }
        public Enums.MyAppStateSdo State { get; set; }
        public int Position { get; set; }
        public string MobileLink { get; set; }
        public string IosMobileLink { get; set; }
        public string HuaweiMobileLink { get; set; }
        public Guid CopId { get; set; }
        public Guid userId { get; set; }
        public Guid? AudienceId { get; set; }
        public Guid? CatId { get; set; }
        public bool OpenInBrowser { get; set; }

        public bool IsValid()
        {
            // Content must be non-null here, since a foreach over a null list throws instead of
            // returning false.
            foreach (var item in Content)
            {
                if (string.IsNullOrWhiteSpace(item.Name))
                    return false;
            }

            if (Position < 0) return false;

            foreach (var item in Content)
            {
                // A relative value such as "/apps", or a null WebLink, fails this check.
                if (!Uri.TryCreate(item.WebLink, UriKind.Absolute, out _))
                    return false;
            }

            // An empty MobileLink passes, while a whitespace-only one is parsed and rejected.
            // IosMobileLink and HuaweiMobileLink are never checked.
            if (!string.IsNullOrEmpty(MobileLink) && !Uri.TryCreate(MobileLink, UriKind.Absolute, out _))
                return false;

            if (!CatId.HasValue)
                return false;

            return true;
        }
    }
}
