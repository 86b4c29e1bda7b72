namespace Eltaria.DataObject.Company.Yammer;

/// <summary>
/// Spécifie les informations basiques d'un groupe Yammer
/// </summary>
public class YammerGroupLight
{
    /// <summary>
    /// Nom du groupe
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Url du groupe
    /// </summary>
    public string Url { get; set; }
}
