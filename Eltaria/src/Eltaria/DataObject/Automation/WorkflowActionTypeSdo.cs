/*
 * Two workflow actions: adding an internal tag, or adding a category.
 */
namespace Eltaria.DataObject.Automation
{
    public enum WorkflowActionTypeSdo
    { 
       AddInternalTag,
       AddCategory
    }
}
