/*
 * An empty class with no fields or methods.
 */
namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireResultUserSdo
    {

    }
}
