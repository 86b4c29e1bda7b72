/*
 * Shows a view only when the name of the challenge template value matches the binding parameter. A
 * missing or non-string parameter collapses the view.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Challenges
{
    public class ChallengeTemplateTypeToVisibilityConverter : MvxBaseVisibilityValueConverter<ChallengeTemplateSdo>
    {
        protected override MvxVisibility Convert(ChallengeTemplateSdo value, object parameter, CultureInfo culture)
        {
            var visibiltyString = parameter as string;
            if (visibiltyString != null)
            {
                // Only the enum side is lowered, so the parameter must be written in lower case: a
                // member named Abc matches "abc" but never "Abc".
                if (value.ToString().ToLowerInvariant() == visibiltyString)
                {
                    return MvxVisibility.Visible;
                }
                else
                {
                    return MvxVisibility.Collapsed;
                }
            }
            else
            {
               return MvxVisibility.Collapsed;
            }
        }
    }
}
