/*
 * Base for a user detail page section. Each subclass supplies its fixed section key, and Title
 * starts as an empty string rather than null.
 */
#region Using Directives

using Eltaria.DataObject.ApiRelation;
using Eltaria.DataObject.Extensions;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Eltaria.DataObject.User.DetailPage
{
    public abstract class UserDetailPageSectionSdo
    {
        public abstract UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo { get; }

        public string Title { get; set; } = string.Empty;

        public bool IsDisplayAccepted { get; set; }
    }
}
