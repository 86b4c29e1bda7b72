/*
 * One dashboard row: a company with its translation usage counts.
 */
using Eltaria.DataObject.Company;
namespace Eltaria.DataObject.Translation;

public class TranslationCrossOrgDashboardRowSdo
{
    public CognitiveApiUsageSdo Stats { get; set; }

    public CompanySdo Company { get; set; }
}
