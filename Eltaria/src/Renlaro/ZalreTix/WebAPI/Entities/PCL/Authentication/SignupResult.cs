/*
 * Holds the internal signup outcome, whose success is derived from ErrorType being Ok. Factories
 * set the companies, the user info and the session timeout, and a null timeout becomes
 * TimeSpan.Zero. A private string-keyed bag holds extra values; SetKnownUserId and GetKnownUserId
 * write and read a Guid under a fixed key, and AddProperty returns the same instance so calls can
 * be chained.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class SignupResult
    {
        /// <summary>
        /// Values are stored as object and cast back on read, so the type read must match the type
        /// written.
        /// </summary>
        private readonly Dictionary<string, object> _dataBag = new Dictionary<string, object>();

        private const string KnownUserIdKey = "UserId";

        public Guid AuthenticationId { get; set; } = Guid.NewGuid();

        public bool Successed => ErrorType == RegistrationValidationResult.Ok;

        public List<CompanyDetailForRegistration> Companies { get; set; }

        public RegistrationValidationResult ErrorType { get; set; }

        public ProviderUserInfoSdo UserInfo { get; set; }

        /// <summary>
        /// Remplace le MaxSessionValidityTimeout du token car c'est le serveur qui garde le focus.
        /// Le timeout du token n'est pas renvoyé au client.
        /// Si TimeSpan.Zero : pas de timeout
        /// </summary>
        public TimeSpan MaxSessionValidityTimeout { get; set; } = TimeSpan.Zero;

        public SignupResult(RegistrationValidationResult errorType)
        {
            ErrorType = errorType;
        }

        /// <summary>
        /// Example: Success(info, list) called with no timeout sets MaxSessionValidityTimeout to
        /// TimeSpan.Zero and ErrorType to Ok, so Successed is true.
        /// </summary>
        public static SignupResult Success(ProviderUserInfoSdo userInfo, List<CompanyDetailForRegistration> companies, TimeSpan? maxSessionValidityTimeout = null)
        {
            return new SignupResult(RegistrationValidationResult.Ok)
            {
                Companies = companies,
                UserInfo = userInfo,
                MaxSessionValidityTimeout = maxSessionValidityTimeout ?? TimeSpan.Zero
            };
        }

        public static SignupResult Fail(ProviderUserInfoSdo userInfo = null, RegistrationValidationResult errorType = RegistrationValidationResult.NoOk)
        {
            return new SignupResult(errorType)
            {
                UserInfo = userInfo
            };
        }

        public static SignupResult Fail(RegistrationValidationResult errorType = RegistrationValidationResult.NoOk)
        {
            return new SignupResult(errorType);
        }

        public SignupResult SetKnownUserId(Guid userId)
        {
            return AddProperty(KnownUserIdKey, userId);
        }

        /// <summary>
        /// Throws KeyNotFoundException if SetKnownUserId was never called; HasProperty("UserId")
        /// tells whether a value is present.
        /// </summary>
        public Guid GetKnownUserId()
        {
            return GetProperty<Guid>(KnownUserIdKey);
        }

        public SignupResult AddProperty(string key, object value)
        {
            // The indexer overwrites: adding the same key twice keeps the last value and throws
            // nothing.
            _dataBag[key] = value;
            return this;
        }

        public bool HasProperty(string key)
        {
            return _dataBag.ContainsKey(key);
        }

        /// <summary>
        /// Casts the stored object to T. A missing key throws KeyNotFoundException, and a type
        /// mismatch, such as a boxed Guid read as string, throws InvalidCastException.
        /// </summary>
        public T GetProperty<T>(string key)
        {
            return (T)_dataBag[key];
        }
    }
}
