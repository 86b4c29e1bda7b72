/*
 * Three diagnostic scopes; Connectivity is 0 and Both is 2.
 */
namespace Eltaria.DataObject.Diagnostic
{
    public enum DiagnosticType
    {
        Connectivity,
        User,
        Both
    }
}
