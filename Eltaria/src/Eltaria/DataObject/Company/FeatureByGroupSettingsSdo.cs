namespace Eltaria.DataObject.Company;

/// <summary>
/// Spécifie la configuration d'activation de la fonctionnalité par groupe d'utilisateurs.
/// </summary>
public class FeatureByGroupSettingsSdo
{
    /// <summary>
    /// La fonctionnalité est-elle activée?
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Identifiant du groupe de tête
    /// </summary>
    public System.Guid TopGroupId { get; set; }

    /// <summary>
    /// Niveau de la souspopulation qui est renseignée dans TopGroupId.
    ///  -1 - Pas Encore Défini
    ///   0 - Entreprise
    ///   1 - Agence
    ///   2 - Niveau 3
    ///   3 - Niveau 4
    ///   4 - Niveau 5
    ///   5 - Niveau 6
    ///   6 - Niveau 7
    ///   7 - Niveau 8
    ///   8 - Niveau 9
    ///   9 - Niveau 10
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// Two settings are equal only when IsEnabled, TopGroupId and Level all match; null or another
    /// type gives false.
    /// </summary>
    public override bool Equals(object settings)
    {
        var toCompareWith = settings as FeatureByGroupSettingsSdo;
        if (toCompareWith == null)
        {
            return false;
        }
        return IsEnabled == toCompareWith.IsEnabled && TopGroupId == toCompareWith.TopGroupId && Level == toCompareWith.Level;
    }

    /// <summary>
    /// Combines the same three fields that Equals compares, so equal settings always get equal hash
    /// codes.
    /// </summary>
    public override int GetHashCode()
    {
        var hashCode = 894839325;
        hashCode = hashCode * -1521134295 + IsEnabled.GetHashCode();
        hashCode = hashCode * -1521134295 + TopGroupId.GetHashCode();
        hashCode = hashCode * -1521134295 + Level.GetHashCode();
        return hashCode;
    }

    public bool IsEdited(FeatureByGroupSettingsSdo s)
    {
        // When both sides are disabled, a different group or level does not count as an edit. s
        // must not be null.
        if (!IsEnabled && !s.IsEnabled)
        {
            return false;
        }
        return !Equals(s);
    }
}
