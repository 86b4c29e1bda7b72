/*
 * Models a titled group of challenge restrictions as an abstract base with five subclasses: source
 * social network, target social network, campaign, group and mobile. Each subclass's parameterised
 * constructor passes its own ChallengeRestrictionsBlockType to the base, so a block built that way
 * has a Type matching its class. The parameterless constructors leave Type at its default and
 * Restrictions null. Newtonsoft.Json handles the base type through
 * ChallengeRestrictionsBlockConverter.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.DataObject.JsonConverters.Challenges;

namespace Eltaria.DataObject.Challenges;

/// <summary>
/// Needed to read JSON into this abstract type, since Newtonsoft.Json cannot create an abstract
/// class by itself.
/// </summary>
[JsonConverter(typeof(ChallengeRestrictionsBlockConverter))]
public abstract class ChallengeRestrictionsBlockSdo
{
    protected ChallengeRestrictionsBlockSdo()
    {

    }
    /// <summary>
    /// Stores the arguments as given: restrictions is kept by reference, not copied, and is not
    /// checked for null.
    /// </summary>
    protected ChallengeRestrictionsBlockSdo(ChallengeRestrictionsBlockType type, string title, IEnumerable<ChallengeRestrictionSdo> restrictions)
    {
        Type = type;
        Title = title;
        Restrictions = restrictions;
    }

    public ChallengeRestrictionsBlockType Type { get; set; }
    public string? Title { get; set; }
    /// <summary>
    /// The null! initialiser only silences nullable warnings; the list is null until a constructor
    /// or setter fills it.
    /// </summary>
    public IEnumerable<ChallengeRestrictionSdo> Restrictions { get; set; } = null!;
}

public class ChallengeSourceSocialNetworkRestrictionsBlockSdo : ChallengeRestrictionsBlockSdo
{
    public ChallengeSourceSocialNetworkRestrictionsBlockSdo()
    {

    }
    /// <summary>
    /// Tags the block as SourceSocialNetwork; the other subclasses differ only in the type they
    /// pass.
    /// </summary>
    public ChallengeSourceSocialNetworkRestrictionsBlockSdo(string title, IEnumerable<ChallengeRestrictionSdo> restrictions)
        : base(ChallengeRestrictionsBlockType.SourceSocialNetwork, title, restrictions)
    { }

}
public class ChallengeTargetSocialNetworkRestrictionsBlockSdo : ChallengeRestrictionsBlockSdo
{
    public ChallengeTargetSocialNetworkRestrictionsBlockSdo()
    {

    }
    public ChallengeTargetSocialNetworkRestrictionsBlockSdo(string title, IEnumerable<ChallengeRestrictionSdo> restrictions)
        : base(ChallengeRestrictionsBlockType.TargetSocialNetwork, title, restrictions)
    { }
}

public class ChallengeCampaignRestrictionsBlockSdo : ChallengeRestrictionsBlockSdo
{
    public ChallengeCampaignRestrictionsBlockSdo()
    {

    }
    public ChallengeCampaignRestrictionsBlockSdo(string title, IEnumerable<ChallengeRestrictionSdo> restrictions)
        : base(ChallengeRestrictionsBlockType.Campaign, title, restrictions)
    { }
}

public class ChallengeGroupRestrictionsBlockSdo : ChallengeRestrictionsBlockSdo
{
    public ChallengeGroupRestrictionsBlockSdo()
    {

    }
    public ChallengeGroupRestrictionsBlockSdo(string title, IEnumerable<ChallengeRestrictionSdo> restrictions)
        : base(ChallengeRestrictionsBlockType.Group, title, restrictions)
    { }
}

public class ChallengeMobileRestrictionsBlockSdo : ChallengeRestrictionsBlockSdo
{
    public ChallengeMobileRestrictionsBlockSdo()
    {

    }
    public ChallengeMobileRestrictionsBlockSdo(string title, IEnumerable<ChallengeRestrictionSdo> restrictions)
        : base(ChallengeRestrictionsBlockType.Mobile, title, restrictions)
    { }
}
