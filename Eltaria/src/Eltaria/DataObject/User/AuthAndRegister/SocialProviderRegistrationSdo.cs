/*
 * Carries what is known when a user registers through a social or external login provider. This
 * covers provider and token details, profile names, emails and image, follower count, extra
 * account properties and claims, company, invitation and role data, culture, segmentation and
 * launch page. All members are plain settable properties. MaxSessionValidityTimeout is the only
 * one with an initializer.
 */
#region Using Directives

using Eltaria.DataObject.Social;
using System;
using System.Collections.Generic;

#endregion

namespace Eltaria.DataObject.User.AuthAndRegister
{
    public class SocialProviderRegistrationSdo
    {
        #region Props

        public string RegistrationKey { get; set; }

        public string RequestAccessUid { get; set; }

        public string AuthProvider { get; set; }

        public string Issuer { get; set; }

        public string LoginProvider { get; set; }

        public string AccessToken { get; set; }

        public string Account { get; set; }

        public string AccountUrl { get; set; }

        public string Name { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string ImageUrl { get; set; }
        
        public string Email { get; set; }

        public string CommunicationEmail { get; set; }

        public int FollowersCount { get; set; }

        public Dictionary<string, string> SocialAccountProperties { get; set; }

        public IEnumerable<Guid> DefaultSelectionableCompanies { get; set; }

        public bool IsFakeEmail { get; set; }

        public bool IsTrustedUser { get; set; }

        /// <summary>
        /// Nullable, so a registration without an invitation holds null rather than Guid.Empty.
        /// </summary>
        public Guid? InvitationKey { get; set; }

        public string OpenEltariaKey { get; set; }

        public string Permalink { get; set; }

        public string UserCulture { get; set; }

        public string MetadataForm { get; set; }

        public Guid? RegisteredUserId { get; set; }

        /// <summary>
        /// A registration that never sets this property carries TimeSpan.Zero rather than an unset
        /// value.
        /// </summary>
        public TimeSpan MaxSessionValidityTimeout { get; set; } = TimeSpan.Zero;

        public int CompanyAssignationMode { get; set; }

        public string EltariaUserRole { get; set; }

        public string EltariaSegmentation { get; set; }

        public string EltariaExternalUserIdentity { get; set; }

        public Dictionary<string, string> Claims { get; set; }

        public string LaunchPageName { get; set; }
        #endregion
    }
}
