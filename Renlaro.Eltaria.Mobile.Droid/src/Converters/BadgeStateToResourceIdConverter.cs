/*
 * Chooses a badge title resource name: BadgesTitle2 for locked badges and BadgesTitle1 for every
 * other state.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class BadgeStateToResourceIdConverter : MvxValueConverter<BadgeState, string>
    {
        protected override string Convert(BadgeState value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == BadgeState.Locked ? "BadgesTitle2" : "BadgesTitle1";
        }
    }
}
