/*
 * Cached pairing of an id with a user group id.
 */
namespace Eltaria.DataObject.Challenges.Restrictions.Restrictions;

public class CachedChallengeGroupRestrictionSdo
{
    public Guid Id { get; set; }
    public Guid UserGroupId { get; set; }
}
