/*
 * Content sources for workflows, each with an explicit value; All is 99, well above every single
 * source.
 */
namespace Eltaria.DataObject.Automation
{
    public enum WorkflowSourcesSdo
    {
        All = 99,
        Eltaria = 6,
        Twitter = 0,
        Linkedin = 2,
        Yammer = 3,
        Google = 4,
        RSS = 5,
        Youtube = 9,
        Facebook = 1,
    }
}
