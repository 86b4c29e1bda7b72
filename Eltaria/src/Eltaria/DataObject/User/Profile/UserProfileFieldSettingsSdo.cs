/*
 * Stores how one company configures one profile field: enabled, visible, mandatory, asked at
 * subscription, editable, and editable while empty. The parameterless constructor leaves every
 * flag false. The other constructor seeds defaults from the field's classification sets, and
 * IsForcedMandatory and IsCalculated read those sets back through Field.
 */
using System;

namespace Eltaria.DataObject.User.Profile
{
    public class UserProfileFieldSettingsSdo
    {
        public Guid CompanyId { get; set; }
        public Guid UserProfileFieldSettingsId { get; set; }
        public UserProfileFieldsSdo Field { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsSubscriptionField { get; set; }
        public bool IsEditable { get; set; }
        public bool IsEditableWhenEmpty { get; set; }

        public UserProfileFieldSettingsSdo() { }

        public UserProfileFieldSettingsSdo(Guid companyId, UserProfileFieldsSdo field)
        {
            UserProfileFieldSettingsId = Guid.NewGuid();
            CompanyId = companyId;
            Field = field;
            // Each step below only ever sets flags to true, so the order of the checks does not
            // change the result. For example, Points ends enabled and visible but not editable.
            // RecoveryMail ends enabled, editable and a subscription field, but neither visible
            // nor mandatory.
            if (field.IsForcedEnabled() || field.IsEnabledByDefault())
            {
                IsEnabled = true;
            }
            if (field.IsForcedMandatory())
            {
                IsMandatory = true;
                IsSubscriptionField = true;
                IsEditable = true;
            }
            // && binds tighter than ||, so a field becomes visible either as editable-only and not
            // barred from view, or by being default-visible on its own.
            if (field.IsEditableOnly() && !field.CantBeVisible() || field.IsDefaultVisible())
            {
                IsVisible = true;
            }
            if (field.IsEnabledByDefault() && !field.IsCalculated())
            {
                IsEditable = true;
            }
            if (field.IsDefaultOnRegister())
            {
                IsEditable = true;
                IsSubscriptionField = true;
            }
        }

        public bool IsForcedMandatory()
        {
            return Field.IsForcedMandatory();
        }

        public bool IsCalculated => Field.IsCalculated();
    }
}
