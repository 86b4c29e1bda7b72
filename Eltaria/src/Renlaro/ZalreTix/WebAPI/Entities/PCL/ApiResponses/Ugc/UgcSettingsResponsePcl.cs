/*
 * Returns Ugc channel and category settings: the choice options, the channels and categories on
 * offer, and whether moderation is on.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Company.CopSettings.Enums;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc
{
    public class UgcSettingsResponsePcl : ControllerResponsePcl
    {
        #region Properties

        public UgcChannelChoiceOptionSdo ChannelChoiceOption { get; set; }
        /// <summary>
        /// Computed from ChannelChoiceOption on every read, so these flags follow any later change
        /// to the option and are never stored on their own.
        /// </summary>
        public bool IsChannelEditable => ChannelChoiceOption.IsChannelEditable();
        public bool IsChannelRequired => ChannelChoiceOption.IsChannelRequired();
        public List<ChannelSdo> AvailableChannels { get; set; }
        public UgcCategoryChoiceOptionSdo CategoryChoiceOption { get; set; }
        public bool IsCategoryEditable => CategoryChoiceOption.IsEditable();
        public List<CategoryLightSdo> AvailableCategories { get; set; }
        public bool UgcModerationEnabled { get; set; }
        #endregion
    }
}
