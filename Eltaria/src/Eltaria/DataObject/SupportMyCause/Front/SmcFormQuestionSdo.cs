/*
 * Memberless type that SmcFormSdo uses as its list element.
 */
namespace Eltaria.DataObject.SupportMyCause.Front
{
    public class SmcFormQuestionSdo
    {


    }
}
