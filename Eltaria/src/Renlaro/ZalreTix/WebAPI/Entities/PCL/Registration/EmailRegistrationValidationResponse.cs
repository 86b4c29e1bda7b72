/*
 * Reports the result of checking an email registration code, with the companies offered and
 * whether the user should set a password. Failure outcomes are built by the static factories, and
 * each of them goes through ResponseFailed. As a result every failure carries its result code and
 * an empty, non-null company list, and UserShouldSetPassword keeps its default of false.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration
{
    public class EmailRegistrationValidationResponse
    {
        public RegistrationValidationResult Result { get; set; }

        public List<CompanyDetail> RegistrationCompanies { get; set; }

        public bool UserShouldSetPassword { get; set; }

        /// <summary>
        /// Central builder for failures: callers get an empty list rather than null, so they can
        /// enumerate RegistrationCompanies without a null check.
        /// </summary>
        private static EmailRegistrationValidationResponse ResponseFailed(RegistrationValidationResult failedResult)
        {
            return new EmailRegistrationValidationResponse { Result = failedResult, RegistrationCompanies = new List<CompanyDetail>() };
        }
        public static EmailRegistrationValidationResponse FailedValidationCodeExpired()
        {
            return ResponseFailed(RegistrationValidationResult.ValidationCodeExpired);
        }

        public static EmailRegistrationValidationResponse FailedInvalidInputValidationCode()
        {
            return ResponseFailed(RegistrationValidationResult.InvalidInputValidationCode);
        }

        public static EmailRegistrationValidationResponse FailedNotMatchedValidationCode()
        {
            return ResponseFailed(RegistrationValidationResult.NotMatchedValidationCode);
        }

        public static EmailRegistrationValidationResponse FailedNoEligibleCompany()
        {
            return ResponseFailed(RegistrationValidationResult.NoEligibleCompany);
        }

        public static EmailRegistrationValidationResponse FailedEligiblecompanyButUserForbidden()
        {
            return ResponseFailed(RegistrationValidationResult.EligiblecompanyButUserForbidden);
        }
    }
}
