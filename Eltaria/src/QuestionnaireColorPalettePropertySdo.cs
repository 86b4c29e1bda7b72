using Newtonsoft.Json;
using Eltaria.DataObject.Common.Json;

/// <summary>
/// Colour entry of a questionnaire theme palette; PrintStyle and Value together drive generated CSS
/// class rules.
/// </summary>
public class QuestionnaireColorPalettePropertySdo
{
    #region Properties
    /// <summary>
    /// Name of color property
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Value of color property (ex: #FFFFFF, transparent, #00000000)
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Display order of color property
    /// </summary>
    public int Order { get; set; }

    /// <summary>
    /// Print Style to apply to generate css class name,
    /// ex t_bg for background of t class
    /// </summary>
    public string PrintStyle { get; set; }

    /// <summary>
    /// TradKey
    /// </summary>
    public string TradKey { get; set; }

    /// <summary>
    /// GrpKey (utile pour N5)
    /// </summary>
    public string GrpKey { get; set; }
    #endregion Properties

    /// <summary>
    /// Parameterless constructor kept so JSON deserialisation can create the object before setting
    /// properties.
    /// </summary>
    public QuestionnaireColorPalettePropertySdo()
    {
    }

    /// <summary>
    /// Assigns each argument to the matching property with no validation, so null or empty strings
    /// are kept as given.
    /// </summary>
    public QuestionnaireColorPalettePropertySdo(string name, string value, int order, string printStyle, string tradKey, string grpKey)
    {
        this.Name = name;
        this.Value = value;
        this.Order = order;
        this.PrintStyle = printStyle;
        this.TradKey = tradKey;
        this.GrpKey = grpKey;
    }
}
