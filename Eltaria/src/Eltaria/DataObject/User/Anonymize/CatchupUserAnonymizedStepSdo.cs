/*
 * Catch-up steps after anonymization; PostScheduling 1 is the only step besides None.
 */
namespace Eltaria.DataObject.User.Anonymize;

public enum CatchupUserAnonymizedStepSdo
{
    None = 0,
    PostScheduling = 1
}
