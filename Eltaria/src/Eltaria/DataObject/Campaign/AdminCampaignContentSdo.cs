/*
 * Holds one language's campaign content for the admin form: a title, an optional mail body, a
 * default flag and four notification texts.
 */
using Eltaria.DataObject.Language;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Campaign;

public class AdminCampaignContentSdo
{
    public LanguageSdo Language { get; set; }

    [Required]
    public string Title { get; set; }

    public string? MailContent { get; set; }

    public bool IsDefault { get; set; }

    /// <summary>
    /// Under data-annotation validation, each notification text must be present and at most 250
    /// characters long.
    /// </summary>
    [Required, MaxLength(250)]
    public string BeginNotification { get; set; }

    [Required, MaxLength(250)]
    public string MiddleNotification { get; set; }

    [Required, MaxLength(250)]
    public string EndTomorrowNotification { get; set; }

    [Required, MaxLength(250)]
    public string EndNotification { get; set; }
}
