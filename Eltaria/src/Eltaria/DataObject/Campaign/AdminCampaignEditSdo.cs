using Eltaria.DataObject.SocialNetwork;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Campaign;

public class AdminCampaignEditSdo
{
    /// <summary>
    /// Each new instance gets a fresh id unless the deserialized value overwrites it.
    /// </summary>
    public Guid CmpId { get; set; } = Guid.NewGuid();
    public AdminCampaignStateSdo State { get; set; }
    public TypeCampaignSdo Type { get; set; }
    public AdminCampaignEditInformations? Informations { get; set; }
    public AdminCampaignEditCriteria? Criterias { get; set; }
    /// <summary>
    /// At least one language content is required.
    /// </summary>
    [Required, MinLength(1)]
    public List<AdminCampaignContentSdo> Content { get; set; }
    public bool IsMailWanted { get; set; }

    // note : set depuis MailContent du LanguageSdo par défaut si les 2 animations sont cochées
    // inutile de le stocker donc
    public string? MailContent { get; set; }
    public bool IsMailSent { get; set; }

    /// <summary>
    /// Notifications communication liées à la création.
    /// </summary>
    public List<SocialNetworkNameSdo>? LaunchCommunicationNetworks { get; set; }
    public string? LaunchCommunicationNetworksText { get; set; }
    public bool IsCustomNotificationWanted { get; set; }

    /// <summary>
    /// Requires Informations to be non-null. ToUniversalTime treats an Unspecified kind as local
    /// time, so calling it twice shifts the times again.
    /// </summary>
    public void FixUtc()
    {
        Informations!.ActivationPeriodBegin = Informations.ActivationPeriodBegin.ToUniversalTime();
        Informations.ActivationPeriodEnd = Informations.ActivationPeriodEnd.ToUniversalTime();
    }
}
