/*
 * Collects the policy items for one optional CopId and looks them up by CguTypeSdo. The three
 * named getters are shortcuts over Get, and Clone produces an independent copy.
 */
using Eltaria.DataObject.EnumObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Legal
{
    public class PoliciesInfosSdo
    {
        public PoliciesInfosSdo()
        {
            Policies = new List<PoliciesItemInfosSdo>();
        }

        public Guid? CopId { get; set; }

        public List<PoliciesItemInfosSdo> Policies { get; set; }

        public PoliciesItemInfosSdo CopUsagePolicyItem()
        {
            return Get(CguTypeSdo.UsagePolicy);
        }

        public PoliciesItemInfosSdo CopPrivacyPolicyItem()
        {
            return Get(CguTypeSdo.PrivacyPolicy);
        }

        public PoliciesItemInfosSdo PlatformPoliciesItem()
        {
            return Get(CguTypeSdo.PlatformPolicies);
        }

        /// <summary>
        /// Returns the first item with that type, or null if there is none; Policies must not be
        /// null here.
        /// </summary>
        public PoliciesItemInfosSdo Get(CguTypeSdo t)
        {
            return Policies.FirstOrDefault((it) => it.CguType == t);
        }

        /// <summary>
        /// Clones each item into a new list, so edits to the copy leave the original untouched; a
        /// null Policies stays null.
        /// </summary>
        public PoliciesInfosSdo Clone()
        {
            return new PoliciesInfosSdo
            {
                CopId = CopId,
                Policies = Policies?.Select((p) => p.Clone()).ToList()
            };
        }
    }
}
