/*
 * Shows a date with the "f" pattern (full date, short time). The culture argument is not used, so
 * the current thread culture applies.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Invitations
{
    public class MailSendingDateConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString("f");
        }
    }
}
