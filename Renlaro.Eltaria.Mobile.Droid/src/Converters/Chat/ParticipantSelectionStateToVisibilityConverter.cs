/*
 * Decides how a participant row's selection indicators are shown. A disabled participant collapses
 * every indicator. Otherwise a binding whose parameter is "Unselected" is visible only when not
 * selected, and a binding with any other parameter is visible only when selected.
 */
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Chat
{
    public class ParticipantSelectionStateToVisibilityConverter : MvxBaseVisibilityValueConverter<ChatAddUserItemViewModel.SelectionState>
    {
        protected override MvxVisibility Convert(ChatAddUserItemViewModel.SelectionState value, object parameter, CultureInfo culture)
        {
            // A binding parameter is required: ToString on a null parameter throws before any
            // check runs.
            var param = parameter.ToString();

            if (!value.IsEnabled)
            {
                return MvxVisibility.Collapsed;
            }

            if (value.IsSelected)
            {
                // The comparison is exact and case-sensitive, so any other text, such as
                // "unselected", counts as the selected indicator.
                if (param == "Unselected")
                {
                    return MvxVisibility.Collapsed;
                }
                else
                {
                    return MvxVisibility.Visible;
                }
            }
            else
            {
                if (param == "Unselected")
                {
                    return MvxVisibility.Visible;
                }
                else
                {
                    return MvxVisibility.Collapsed;
                }
            }
        }
    }
}
