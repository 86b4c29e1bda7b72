// Stands in for MvvmCross: a converter giving the text a language binder holds for a key.
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace MvvmCross.Localization
{
    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }

    /// <summary>The bound value is the language binder; the parameter is the key.</summary>
    public class MvxLanguageConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is IMvxLanguageBinder binder ? binder.GetText(parameter as string) : parameter;
    }
}
