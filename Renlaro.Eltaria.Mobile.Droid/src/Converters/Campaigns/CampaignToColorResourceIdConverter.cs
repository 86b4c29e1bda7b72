/*
 * Picks one of three fixed integers for a campaign from its Type. The integer itself is the
 * converter's int output, with no context or resource lookup done here.
 */
using MvvmCross.Converters;
using Eltaria.DataObject.Campaign;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Campaigns
{
    public class CampaignToColorResourceIdConverter : MvxValueConverter<CampaignSdo, int>
    {
        protected override int Convert(CampaignSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value.Type)
            {
                case TypeCampaignSdo.Campaign:
                    return 2131034119;

                case TypeCampaignSdo.Profile:
                    return 2131034120;

                // Any Type other than Campaign or Profile, including members added to the enum
                // later, falls back to this integer.
                default:
                    return 2131034118;
            }
        }
    }
}
