namespace Eltaria.DataObject.Company.Yammer;

/// <summary>
/// Spécifie les informations minimales associées à un groupe Yammer
/// </summary>
public class YammerGroup
{
    /// <summary>
    /// Identifiant du groupe
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// Nom du groupe
    /// </summary>
    public string Name { get; set; }
}
