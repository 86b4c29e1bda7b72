/*
 * Keeps the company privacy settings in the app cache under one fixed key and answers typed
 * lookups on them. UpdatePrivacySettings stores the whole set, and the two getters read it back
 * and take the first entry with the requested name. They return its value only when that entry has
 * the expected value type, and otherwise fall back to false or null.
 */
using Eltaria.Mobile.Core.Services.Cache;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Context;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.Services.Context
{
    public class ApplicationContextService
    {
        private const string RootCacheKey = "ApplicationContextService";
        /// <summary>
        /// Both the store and the read use this key, which is built from the root name plus
        /// "PrivacySetting", so they always address the same cache entry.
        /// </summary>
        private readonly string _privacySettingCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "PrivacySetting");
        private static readonly object Instancelock = new object();

        private static ApplicationContextService _instance;

        /// <summary>
        /// The instance is created lazily with a double check. The outer test avoids taking the
        /// lock once the instance exists, and the inner test stops two threads that both saw null
        /// from each creating an instance.
        /// </summary>
        public static ApplicationContextService Instance
        {
            get
            {
                if (_instance is null)
                {
                    lock (Instancelock)
                    {
                        if (_instance is null)
                        {
                            _instance = new ApplicationContextService();
                        }
                    }
                }

                return _instance;
            }
        }

        public Task UpdatePrivacySettings(IEnumerable<PrivacySettingValueSdo> settings)
        {
            // Whatever sequence is stored here is the one both getters search, so a later call
            // changes their answers.
            return CacheService.Instance.StoreObjectAsync(settings, _privacySettingCacheKey, CacheDurationInMn.None, nameof(UpdatePrivacySettings));
        }

        private Task<IEnumerable<PrivacySettingValueSdo>> GetPrivacySettins()
        {
            return CacheService.Instance.GetObjectAsync<IEnumerable<PrivacySettingValueSdo>>(_privacySettingCacheKey, nameof(GetPrivacySettins));
        }

        public async Task<bool> GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo settingName)
        {
            // Gives true only when the first entry with this name is a PrivacySettingBoolValueSdo
            // holding true. A missing name and an entry of another value type both give false, so
            // callers cannot tell "absent" from "false".
            return (await GetPrivacySettins()).Safe().FirstOrDefault(p => p.Name == settingName) is PrivacySettingBoolValueSdo boolSetting ? boolSetting.Value: false;
        }

        public async Task<int?> GetCompanyPrivacyIntSetting(PrivacySettingNameSdo settingName)
        {
            // Gives null both when the name is absent and when the first match is not a
            // PrivacySettingNullableIntValueSdo, as well as when that entry's own value is null.
            return (await GetPrivacySettins()).Safe().FirstOrDefault(p => p.Name == settingName) is PrivacySettingNullableIntValueSdo intSetting ? intSetting.Value : null;
        }
    }
}
