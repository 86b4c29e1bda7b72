using System;
using System.Linq;

namespace Eltaria.DataObject.ActionType
{
    /// <summary>
    /// Copies the base fields, then resolves Title and Description for a single culture.
    /// </summary>
    public class ActionTypeCustomActivitySdo : ActionTypeCustomSdo
    {
        public ActionTypeCustomActivitySdo(
            ActionTypeCustomSdo elem,
            DateTime actionDate,
            string actionType,
            string culture)
        {
            Id = elem.Id;
            ActId = elem.ActId;
            CopId = elem.CopId;
            Scoring = elem.Scoring;
            IsEngagingAction = elem.IsEngagingAction;
            IsInternal = elem.IsInternal;
            NotifImageUrl = elem.NotifImageUrl;
            IsDeleted = elem.IsDeleted;

            // Shares the same list reference rather than copying it, and it must be non-null,
            // since the lookups below call FirstOrDefault on it.
            ActionTypeCustomContents = elem.ActionTypeCustomContents;

            ActionDate = actionDate;
            ActionType = actionType;

            // On essaie de trouver un contenu dans la langue souhaitée, à défaut on essaie de la trouver dans la langue partielle (2 premiers charactères)
            // Si nous avons toujours aucune donnée, on prend la donnée par défaut.
            string shortCulture = string.IsNullOrWhiteSpace(culture) ?
                string.Empty :
                culture.Substring(0, 2);

            // Fallback order: exact culture, then its first two letters, then the default entry,
            // then the first entry. Example: "fr-CA" with only "fr" stored matches on "fr". An
            // empty list leaves Title and Description null.
            var retrievedObject = ActionTypeCustomContents.FirstOrDefault(c => c.CultureName == culture) ??
                ActionTypeCustomContents.FirstOrDefault(c => c.CultureName == shortCulture) ??
                ActionTypeCustomContents.FirstOrDefault(c => c.IsDefault) ??
                ActionTypeCustomContents.FirstOrDefault();


            // Title and Description are read-only, so they are fixed at construction time.
            Title = retrievedObject?.Title;
            Description = retrievedObject?.Text;
        }

        public string Image => NotifImageUrl;

        public string Title { get; }
        public string Description { get; }

        public DateTime ActionDate { get; }

        public string ActionType { get; }
    }
}
