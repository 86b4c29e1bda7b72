/*
 * Two automation fields, Name and Type, numbered 0 and 1 implicitly.
 */
namespace Eltaria.DataObject.Automation
{
    public enum AutomationFieldSdo
    {
        Name,
        Type
    }
}
