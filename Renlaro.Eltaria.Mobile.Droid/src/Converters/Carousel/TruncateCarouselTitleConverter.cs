/*
 * Yields a carousel item's title for display. The title is shortened at a word boundary only when
 * the binding parameter is a number and the bound post belongs to a social network; a null item
 * yields an empty string.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Carousel
{
    public class TruncateCarouselTitleConverter : MvxValueConverter<IPostCarouselViewModel, string>
    {
        protected override string Convert(IPostCarouselViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A missing or non-numeric parameter, such as null or "abc", makes TryParse fail,
                // so the full title is returned; "40" gives a length of 40.
                if (int.TryParse(parameter as string, out var length))
                {
                    if (value.Post.SocialNetwork() != SocialNetworkNameSdo.none)
                    {
                        return value.Title.TruncateAtWord(length, true);
                    }

                    return value.Title;
                }
                return value.Title;
            }

            return string.Empty;
        }
    }
}
