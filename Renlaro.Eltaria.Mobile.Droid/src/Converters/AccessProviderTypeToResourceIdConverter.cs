/*
 * Maps a sign-in provider to the name of a 36dp logo drawable, built from the provider's enum name
 * in lowercase.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class AccessProviderTypeToResourceIdConverter : MvxValueConverter<AccessProviderTypeSdo, string>
    {
        protected override string Convert(AccessProviderTypeSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == AccessProviderTypeSdo.EltariaByForm
                  || value == AccessProviderTypeSdo.Google
                  || value == AccessProviderTypeSdo.Facebook
                  || value == AccessProviderTypeSdo.Twitter
                  || value == AccessProviderTypeSdo.Instagram
                  || value == AccessProviderTypeSdo.LinkedIn
                  || value == AccessProviderTypeSdo.Tiktok
                  )
            {
                // For example, Google gives social_google_logo_36dp. The name is returned as a
                // string and is not resolved to an id here.
                return $"social_{value.ToString().ToLowerInvariant()}_logo_36dp";
            }

            // Any provider outside the seven listed above is logged and yields an empty string
            // rather than throwing.
            AppLogger.Instance.TrackException($"AccessProviderTypeToResourceIdConverter - No resource id found for {value}");
            return string.Empty;
        }
    }
}
