namespace Eltaria.DataObject.Campaign;

public class AdminCampaignEditInformations
{
    public string? Title { get; set; }
    public string? ColorHeader { get; set; }
    public string? ColorText { get; set; }
    public DateTime ActivationPeriodBegin { get; set; }
    public DateTime ActivationPeriodEnd { get; set; }
    public bool IsNoLimit { get; set; }
    public bool IsPostPinable { get; set; }
    public bool IsPostPinableAll { get; set; }
    public Guid? AudienceId { get; set; }
    public string? AudienceName { get; set; }

    public string? ImageUrl { get; set; }
    public bool IsImageUpdated { get; set; }

    /// <summary>
    /// Nullable; null means no value was set.
    /// </summary>
    public int? MaxHighlightedDuration { get; set; }

    /// <summary>
    /// Indique si la liste des posts soit être filtrée.
    /// Si c'est le cas, proposée tous les critères comme activés, qu'ils se surchargent avec IncludeAllPosts = true ou non.
    /// </summary>
    public bool IsSocPostIncluded { get; set; }

    /// <summary>
    /// Indique si la sélection de mot clé doit être activée ?
    /// </summary>
    public bool IsSocKeywordEnabled { get; set; }

    /// <summary>
    /// Indique si la sélection des posts auteurs doit être activée ?
    /// </summary>
    public bool IsSocPostUgcEnabled { get; set; }

    /// <summary>
    /// Indique si la sélection des posts importés par la plateforme doit être activée ?
    /// </summary>
    public bool IsSocPostImportedEnabled { get; set; }

    /// <summary>
    /// Indique si la sélection des posts créés par la plateforme doit être activée ?
    /// </summary>
    public bool IsSocPostEditoEnabled { get; set; }

    /// <summary>
    /// Indique si la sélection des posts par sélection de contenus doit être activée ?
    /// </summary>
    public bool IsSocPostContentEnabled { get; set; }

    /// <summary>
    /// si true et IsSocPostIncluded == true, on inclus tous les posts sans restriiction
    /// si false et IsSocPostIncluded == true, l'affichage sur le site de campagnes indique les posts en rapport avec les mots clés activé/désactivé
    /// </summary>
    public bool IncludeAllPosts { get; set; }
}
