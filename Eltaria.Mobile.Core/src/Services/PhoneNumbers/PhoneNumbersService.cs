using System;
using System.Collections.Generic;
using System.Linq;
using PhoneNumbers;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.PhoneNumbers
{
    /// <summary>
    /// Phone numbers as the profile and registration forms take them: the regions a number can
    /// belong to, with their dialling prefix (e.g. "+33") and flag, and whether a number is valid
    /// in its region.
    /// </summary>
    public class PhoneNumbersService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static PhoneNumbersService _instance;

        private readonly PhoneNumberUtil _phoneNumberUtil = PhoneNumberUtil.GetInstance();

        public static PhoneNumbersService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new PhoneNumbersService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// Every region, by code: ("FR", "+33", "🇫🇷").
        /// </summary>
        public List<(string Code, string NumberPrefix, string FlagEmoji)> GetSupportedRegions()
            => _phoneNumberUtil.GetSupportedRegions()
                .OrderBy(code => code, StringComparer.Ordinal)
                .Select(code => (code, "+" + _phoneNumberUtil.GetCountryCodeForRegion(code), ToFlagEmoji(code)))
                .ToList();

        /// <summary>
        /// The region of a number written with its international prefix, e.g. "FR" for
        /// "+33612345678". Null when the number cannot be read.
        /// </summary>
        public string GetRegionCodeForExistingNumber(string phoneNumber)
        {
            try
            {
                return _phoneNumberUtil.GetRegionCodeForNumber(_phoneNumberUtil.Parse(phoneNumber, null));
            }
            catch (NumberParseException ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }

        /// <summary>
        /// A number is valid when it reads as a number of that region; a number with its
        /// international prefix may belong to any region.
        /// </summary>
        public bool IsValidPhoneNumber(string phoneNumber, string regionCode)
        {
            try
            {
                return _phoneNumberUtil.IsValidNumber(_phoneNumberUtil.Parse(phoneNumber, regionCode));
            }
            catch (NumberParseException)
            {
                return false;
            }
        }

        /// <summary>
        /// The two regional indicator symbols of a region's letters.
        /// </summary>
        private static string ToFlagEmoji(string regionCode)
            => string.Concat(regionCode.ToUpperInvariant().Select(c => char.ConvertFromUtf32(0x1F1E6 + c - 'A')));
    }
}
