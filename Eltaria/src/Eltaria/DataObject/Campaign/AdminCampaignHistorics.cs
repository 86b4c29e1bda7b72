/*
 * Dates of a campaign's creation and last edit, with creator and last editor names.
 */
namespace Eltaria.DataObject.Campaign;

public class AdminCampaignHistorics
{
    public DateTime CreationDate { get; set; }
    public DateTime LastEditionDate { get; set; }
    public string? CreatorFullName { get; set; }
    public string? LastEditorFullName { get; set; }
}
