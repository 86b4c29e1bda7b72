/*
 * Maps an invitation type to Android view visibility for MvvmCross bindings, so that a bound view
 * appears only when the invitation is for an external member.
 */
using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Invitation;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Invitations
{
    public class InvitationExternalUserVisibilityConverter : MvxBaseVisibilityValueConverter<InvitationTypeSdo>
    {
        /// <summary>
        /// Only the value is compared with a single enum member; the parameter and culture are
        /// ignored.
        /// </summary>
        protected override MvxVisibility Convert(InvitationTypeSdo value, object parameter, CultureInfo culture)
        {
            // Shown only for External invitations; every other type collapses.
            if (value == InvitationTypeSdo.EXTERNAL_MEMBER)
            {
                return MvxVisibility.Visible;
            }

            return MvxVisibility.Collapsed;
        }
    }
}
