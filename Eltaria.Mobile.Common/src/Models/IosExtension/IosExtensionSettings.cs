/*
 * Plain properties with no logic, so an unset Guid stays Guid.Empty, an unset flag stays false and
 * an unset object stays null.
 */
using System;
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common.Models.Authentication;

namespace Eltaria.Mobile.Common.Models.IosExtension
{
    /// <summary>
    /// What the app shares with its iOS share extension so the extension can post content as the
    /// signed-in user.
    /// </summary>
    public class IosExtensionSettings
    {
        /// <summary>
        /// Null when unset; MobileToken.IsValid tells whether it holds an unexpired token.
        /// </summary>
        public MobileToken AuthToken { get; set; }
        public bool CanSubmitContent { get; set; }
        public Guid UserId { get; set; }
        public Guid CompanyId { get; set; }
        public string CompanyName { get; set; }
        public UgcShareMode UgcShareModel { get; set; }
        public CreateContentInfosSdo ContentCreationContext { get; set; }
        public bool CanCreateUgcGif { get; set; }
        public bool IsChatEnabled { get; set; }
        public string Permalink { get; set; }
        public bool DarkMode { get; set; }
        /// <summary>
        /// Null means no count of days was given, which is not the same as zero.
        /// </summary>
        public int? DaysBeforeEndDateUserContent { get; set; }
        public bool IsUserPostArchivingEnabled { get; set; }
        public bool IsPrivateChatEnabled { get; set; }
    }
}
