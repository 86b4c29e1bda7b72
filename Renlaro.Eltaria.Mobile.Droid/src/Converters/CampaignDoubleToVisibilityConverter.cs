/*
 * Shows or collapses a view for a campaign type by handing the decision to the core
 * CampaignDoubleToVisibilityConverter.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Campaign;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class CampaignDoubleToVisibilityConverter : MvxBaseVisibilityValueConverter<TypeCampaignSdo>
    {
        protected override MvxVisibility Convert(TypeCampaignSdo value, object parameter, CultureInfo culture)
        {
            MvxVisibility visible = MvxVisibility.Collapsed;
            // Any non-null binding parameter requests the inverted result; the parameter's actual
            // value is never read.
            bool invert = parameter != null;

            if (global::Eltaria.Mobile.Core.Converters.CampaignDoubleToVisibilityConverter.Convert(value, invert))
            {
                visible = MvxVisibility.Visible;
            }
            return visible;
        }
    }

}
