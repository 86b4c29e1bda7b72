/*
 * Turns resource keys into localized strings that callers read as static properties, using each
 * property's own name as the key. Most properties delegate to GetString and so read the
 * Strings.Access resource set. TxtAccessLabel, TxtAccessPlaceholder and TxtAccessHelpMessage query
 * CustomResources instead. The class holds no fields, so properties can be read in any order with
 * no setup step.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

    /// <summary>
    /// Static wrapper over the Access resource set. Each property looks its text up on every read,
    /// so a change of CurrentUICulture shows up on the next access without any reset.
    /// </summary>
    public static class Access
    {
        /// <summary>
        /// Inside this class the bare name Access binds to the wrapper itself, which has no
        /// ResourceManager, so the resource class is reached through the Strings. prefix. The value
        /// argument is the resource key, normally produced by nameof in the callers below.
        /// </summary>
        private static string GetString(string value)
        {
            // CurrentUICulture is read on each call, not captured once. A key absent for that
            // culture falls back through parent cultures to the neutral resources; if the key is
            // absent everywhere, the result is null rather than an exception.
            return Strings.Access.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// These three skip GetString, so a change to GetString's lookup does not reach them. Their
        /// keys, such as "TxtAccessHelpMessage", must exist in CustomResources rather than in the
        /// Access set.
        /// </summary>
        public static string TxtAccessLabel => CustomResources.ResourceManager.GetString(nameof(TxtAccessLabel), System.Globalization.CultureInfo.CurrentUICulture);
        public static string TxtAccessPlaceholder => CustomResources.ResourceManager.GetString(nameof(TxtAccessPlaceholder), System.Globalization.CultureInfo.CurrentUICulture);
        public static string TxtAccessHelpMessage => CustomResources.ResourceManager.GetString(nameof(TxtAccessHelpMessage), System.Globalization.CultureInfo.CurrentUICulture);
        /// <summary>
        /// Here nameof supplies the key, so renaming a property also renames the entry it asks for.
        /// Renaming TxtAccessPrivacyBtn to TxtPrivacyBtn would make it request "TxtPrivacyBtn",
        /// which yields null until the resource entry is renamed as well.
        /// </summary>
        public static string TxtAccessPrivacyBtn => GetString(nameof(TxtAccessPrivacyBtn));

        /// <summary>
        /// CurrentUICulture belongs to the calling thread. A property read on a worker thread whose
        /// UI culture differs from the main thread's returns text in the worker's culture.
        /// </summary>
        public static string TxtAccessButton => GetString(nameof(TxtAccessButton));
        public static string TxtHaveCodeButton => GetString(nameof(TxtHaveCodeButton));
        public static string TxtCodeSentLabel => GetString(nameof(TxtCodeSentLabel));
        public static string TxtVerifyCodeButton => GetString(nameof(TxtVerifyCodeButton));
        public static string TxtResendCodeButton => GetString(nameof(TxtResendCodeButton));

        public static string TxtOpenEltariaEmailPlaceholder => GetString(nameof(TxtOpenEltariaEmailPlaceholder));
        public static string TxtOpenEltariaEmailLabel => GetString(nameof(TxtOpenEltariaEmailLabel));
        public static string TxtOpenEltariaSubmitButton => GetString(nameof(TxtOpenEltariaSubmitButton));

        public static string TxtCodePlaceholder => GetString(nameof(TxtCodePlaceholder));
        public static string TxtHelpButton => GetString(nameof(TxtHelpButton));
        public static string TxtPasswordPlaceholder => GetString(nameof(TxtPasswordPlaceholder));
        public static string TxtLoginButton => GetString(nameof(TxtLoginButton));
        public static string TxtRetrievePasswordButton => GetString(nameof(TxtRetrievePasswordButton));
        public static string TxtConnectWithLabel => GetString(nameof(TxtConnectWithLabel));
        public static string TxtMailTitle => GetString(nameof(TxtMailTitle));

        public static string TxtRegistrationTitle => GetString(nameof(TxtRegistrationTitle));
        public static string TxtChooseCompanyLabel => GetString(nameof(TxtChooseCompanyLabel));
        public static string TxtPassword1Placeholder => GetString(nameof(TxtPasswordPlaceholder));
        public static string TxtPassword2Placeholder => GetString(nameof(TxtPassword2Placeholder));
        public static string TxtRegisterButton => GetString(nameof(TxtRegisterButton));
        public static string TxtChooseGroupLabel => GetString(nameof(TxtChooseGroupLabel));
        public static string ContinueRegistrationButtonLabel => GetString(nameof(ContinueRegistrationButtonLabel));
        public static string CancelRegistrationTitle => GetString(nameof(CancelRegistrationTitle));
        public static string CancelRegistrationButtonLabel => GetString(nameof(CancelRegistrationButtonLabel));

        public static string PickerDoneLabel => GetString(nameof(PickerDoneLabel));
        public static string PickerCancelLabel => GetString(nameof(PickerCancelLabel));

        public static string TxtBackButton => GetString(nameof(TxtBackButton));

        public static string TxtCguDisclaimer => GetString(nameof(TxtCguDisclaimer));
        public static string TxtCancelCguButton => GetString(nameof(TxtCancelCguButton));
        public static string TxtConfirmCguButton => GetString(nameof(TxtConfirmCguButton));


        public static string TxtRequestPwdTitle => GetString(nameof(TxtRequestPwdTitle));
        public static string TxtRequestPwdDescriptionLabel => GetString(nameof(TxtRequestPwdDescriptionLabel));
        public static string TxtRequestPwdEmailPlaceholder => GetString(nameof(TxtRequestPwdEmailPlaceholder));
        public static string TxtRequestPwdButton => GetString(nameof(TxtRequestPwdButton));

        public static string TxtUpdatePwdTitle => GetString(nameof(TxtUpdatePwdTitle));
        public static string TxtUpdatePwdDescription => GetString(nameof(TxtUpdatePwdDescription));
        public static string TxtUpdatePwdPassword1Placeholder => GetString(nameof(TxtUpdatePwdPassword1Placeholder));
        public static string TxtUpdatePwdPassword2Placeholder => GetString(nameof(TxtUpdatePwdPassword2Placeholder));
        public static string TxtUpdatePwdButton => GetString(nameof(TxtUpdatePwdButton));

        /// <summary>
        /// A key present in the resource set but with no matching property here cannot be reached
        /// through this class; adding one needs a property spelled exactly like the key.
        /// </summary>
        public static string TxtTooManyLoginAttemptsLabel => GetString(nameof(TxtTooManyLoginAttemptsLabel));
        public static string TxtRegisterPreferedLanguagesRequired => GetString(nameof(TxtRegisterPreferedLanguagesRequired));

        public static string TxtCodeAuthLabel => GetString(nameof(TxtCodeAuthLabel));
        public static string TxtCodeAuthError => GetString(nameof(TxtCodeAuthError));
}
