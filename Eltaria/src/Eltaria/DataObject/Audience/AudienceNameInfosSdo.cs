/*
 * Carries an audience's name, its filter rule status, and whether it is calculated or scoped.
 */
using Eltaria.DataObject.FilterRule;

namespace Eltaria.DataObject.Audience
{
    public class AudienceNameInfosSdo
    {
        public string Name { get; set; }

        public bool IsCalculated { get; set; }

        public FilterRuleStatusSdo Status { get; set; }

        public bool IsScoped { get; set; }
    }
}
