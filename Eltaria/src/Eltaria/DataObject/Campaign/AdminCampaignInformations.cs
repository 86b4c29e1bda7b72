/*
 * Holds a campaign's display settings, activation window, pin flags and audience; unlike
 * AdminCampaignEditInformations, it has no image-update, highlight-duration or post-selection
 * fields.
 */
namespace Eltaria.DataObject.Campaign;

public class AdminCampaignInformations
{
    public string? Title { get; set; }
    public string? ColorHeader { get; set; }
    public string? ColorText { get; set; }
    public DateTime ActivationPeriodBegin { get; set; }
    public DateTime ActivationPeriodEnd { get; set; }
    public bool IsNoLimit { get; set; }
    public bool IsPostPinable { get; set; }
    public Guid? AudienceId { get; set; }
    public string? AudienceName { get; set; }
    public string? ImageUrl { get; set; }
    public bool IsPostPinableAll { get; set; }
}
