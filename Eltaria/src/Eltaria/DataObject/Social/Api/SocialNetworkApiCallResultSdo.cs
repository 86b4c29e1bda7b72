/*
 * Holds the common record of one social network API call: what it targeted, when it ran (UTC by
 * default) and its state. Two string dictionaries go with it, CallParams for inputs and
 * ResultInfos for outcomes. Subclasses expose typed properties that read and write those
 * dictionaries through the protected helpers, which format values as strings and parse them back.
 */
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Social.Api
{
    public class SocialNetworkApiCallResultSdo
    {
        public SocialNetworkNameSdo NetworkName { get; set; }
        public DateTime ExecutedAt { get; set; } = DateTime.UtcNow;
        public Guid? UserId { get; set; }
        public string Username { get; set; }
        public Guid? CopId { get; set; }
        public string CompanyPageId { get; set; }
        public SocialNetworkApiCallStateSdo ApiCallState { get; set; }

        public Dictionary<string, string> CallParams { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> ResultInfos { get; set; } = new Dictionary<string, string>();


        #region Getters

        /// <summary>
        /// A missing key or a null dictionary gives defaultVal, and a present but non-numeric value
        /// makes int.Parse throw. For example, "12" returns 12, and no entry returns -1.
        /// </summary>
        protected int GetInt(Dictionary<string, string> dico, string key, int defaultVal = -1)
        {
            var val = GetString(dico, key, null);
            if (val == null)
                return defaultVal;
            return int.Parse(val);
        }

        protected DateTime? GetDateNull(Dictionary<string, string> dico, string key, DateTime? defaultVal = null)
        {
            var val = GetString(dico, key, null);
            if (val == null)
                return defaultVal;
            // The string holds DateTime ticks, as the subclass setters write them, and the result
            // has Kind Unspecified.
            return new DateTime(long.Parse(val));
        }

        protected string GetString(Dictionary<string, string> dico, string key, string defaultVal = null)
        {
            // Covers both a null dictionary and a missing key. A key stored with a null value
            // returns null, not defaultVal.
            if (dico?.ContainsKey(key) != true)
                return defaultVal;
            return dico[key];
        }

        protected void Set(Dictionary<string, string> dico, string key, string val)
        {
            if (dico == null)
                dico = new Dictionary<string, string>();
            // Overwrites an existing key instead of throwing on a duplicate as Dictionary.Add
            // would.
            if (dico.ContainsKey(key))
                dico[key] = val;
            else
                dico.Add(key, val);
        }

        #endregion
    }




    public static class SocialNetworkApiCallStateSdoExtensions
    {
        public static bool IsSuccess(this SocialNetworkApiCallStateSdo s)
        {
            return s == SocialNetworkApiCallStateSdo.Success;
        }

        public static bool IsError(this SocialNetworkApiCallStateSdo s)
        {
            // Every state other than Success counts as an error.
            return !s.IsSuccess();
        }
    }
}
